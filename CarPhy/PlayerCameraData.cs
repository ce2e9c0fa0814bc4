/*
 * Groups default tuning numbers for a player camera as public fields with no logic, so each
 * instance starts with the same values and callers may change any of them.
 */
using UnityEngine;
using CarPhy;

namespace CarPhy
{
    public class PlayerCameraData
    {
        public float mRotAngle = 0;
        /// <summary>
        /// Nothing here keeps each minimum below its maximum.
        /// </summary>
        public float mMinDistance = 6.5f;
        public float mMaxDistance = 9f;
        public float mSpeedCoef = 0.5f;
        public float mDistCoef = 2f;
        public float mSpeedUpExtraDistance = 10f;
        public float mMinHeight = 2.6f;
        public float mMaxHeight = 3.2f;
        public float mHeightCoef = 0.04f;
        public float mHeightCoef2 = 2f;
        public float mSpeedUpExtraHeight = 2.1f;
        public float mFeildOfView = 60f;
        public float mFovSpeed = 2f;
        public float mDriftSmoothClose = 2f;
        public float mDriftClose = -1f;
        public float mRotCoef = 0.001f;
    }
}
