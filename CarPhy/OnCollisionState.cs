/*
 * Keeps a validity flag that can only be changed during a short window. Update counts time while
 * the window is open and closes it after half a second, after which the Vaild setter ignores
 * writes. The LAST_ properties and mLastOffset are plain stored values.
 */
using UnityEngine;

namespace CarPhy
{
    public class OnCollisionState
    {
        private const float WAIT_TIME = 0.5f;

        private bool mVaild = false;
        private bool mBeVaild = true;
        private float mTimePass = 0;

        public float LAST_CONTROL
        {
            get;
            set;
        }

        public Vector3 mLastOffset
        {
            get;
            set;
        }

        public float LAST_RADIUS
        {
            get;
            set;
        }

        public Quaternion LAST_ROTATION
        {
            get;
            set;
        }

        public bool Vaild
        {
            get { return mVaild; }
            set 
            { 
                if (!mBeVaild)
                {
                    return;
                }

                mVaild = value; 
            }
        }

        public OnCollisionState()
        {
            mBeVaild = true;
            mTimePass = 0;
            mVaild = false;
        }

        public bool BeVaild
        {
            get { return mBeVaild; }
            set { mBeVaild = value; }
        }

        /// <summary>
        /// Reopens the window and restarts its timer without changing the current Vaild value.
        /// </summary>
        public void ResetVaild()
        {
            mBeVaild = true;
            mTimePass = 0;
        }

        public void Update(float deltaTime)
        {
            if (mBeVaild)
            {
                mTimePass += deltaTime;

                // Updates of 0.2 seconds close the window on the third call, when the total
                // reaches 0.6.
                if (mTimePass >= WAIT_TIME)
                {
                    mBeVaild = false;
                }
            }
        }
    }
}
