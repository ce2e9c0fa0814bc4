/*
 * A serializable holder for one Texture2D reference, mTexture.
 */
using UnityEngine;
using System;

[Serializable]
public class TextureLoaderInfo {
	public Texture2D mTexture;
}
