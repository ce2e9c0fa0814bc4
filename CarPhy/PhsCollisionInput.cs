/*
 * Plain mutable record of one collision: contact point and normal, the other object's pose, size
 * and player ID, plus speed-up and freeze values.
 */
using UnityEngine;
namespace CarPhy
{
    public class PhsCollisionInput
    {
        public Vector3 mCollisionPos = Vector3.zero;

        public Vector3 mCollisionNormal;

        public Vector3 mOtherPos = Vector3.zero;

        /// <summary>
        /// Starts with all four components zero, which is not the identity rotation, until it is
        /// assigned.
        /// </summary>
        public Quaternion mOtherRot;

        public float mTargetDeltaTime;

        public Vector3 mOtherSize = Vector3.zero;

        public float mSpeedUp = 0;

        public int mOtherPlayerID = 0;

        public bool mFreeze;
    }
}
