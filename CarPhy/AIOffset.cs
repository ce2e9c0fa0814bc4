/*
 * Plain data holder pairing start and target positions and rotations with a time offset value.
 */
using UnityEngine;
namespace CarPhy
{
	/// <summary>
	/// AI offset.
	/// 
	/// 用于指定偏移的大小
	/// </summary>
	public class AIOffset
	{
		public Vector3 mStartPos;
		public Vector3 mToPos;
		
		public Quaternion mStartRotation;
		public Quaternion mToRotation;
		
		public float mTimeOffset;
	}
}
