/*
 * Unity component storing a serializable list of texture loader entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class TexturePreLoader : MonoBehaviour {
	public List<TextureLoaderInfo> mTextureArray;
	
	public TexturePreLoader() {
		this.mTextureArray = new List<TextureLoaderInfo>();
	}
	
	/// <summary>
	/// Returns the stored list itself, not a copy.
	/// </summary>
	public virtual List<TextureLoaderInfo> GetTextures() {
		return this.mTextureArray;
	}
	
}
