using UnityEngine;

namespace CarPhy
{
    public struct PickColorList
    {
        public static readonly Color DRIFT_COLOR = Color.blue;

        public static readonly Color CLEAR_COLOR = Color.clear;
    }

    /// <summary>
    /// Decides drift state from the sampled ground colour and the speed boost. Update turns Revert
    /// back to None, so calling order against CalculateCarState sets how long Revert is seen.
    /// </summary>
    public class DriftObject
    {
        private EDRIFT_STATE mLastDriftState = EDRIFT_STATE.None;

        private Color mCurrentGroundColor;

        private Color mCurentPickColor;

        private float mRevertTimePass = 0;

        public void Update(float deltaTime)
        {
            Interal_Update(deltaTime);
        }

        /// <summary>
        /// Returns Drift only on the first call on blue with speedUp &gt;= 0.8; later calls on blue
        /// return None while driftState stays Drift.
        /// </summary>
        public ECAR_STATE CalculateCarState(Color currentColor, float speedUp, float deltaTime, out EDRIFT_STATE driftState)
        {
            return Interal_CalculateCarState(currentColor, speedUp, deltaTime, out driftState);
        }

        ECAR_STATE Interal_CalculateCarState(Color currentColor, float speedUp, float deltaTime, out EDRIFT_STATE driftState)
        {
            var onDrift = ECAR_STATE.None;
            mCurentPickColor = currentColor;
            driftState = mLastDriftState;
            // Ground colour changed: clear starts Revert; blue with enough boost starts Drift;
            // another colour with enough boost keeps the last state. Only clear and a started
            // Drift store the new colour, so blue without the boost is looked at again.
            if(mCurentPickColor != mCurrentGroundColor)
            {
                if(PickColorList.CLEAR_COLOR == mCurentPickColor)
                {
                    driftState = EDRIFT_STATE.Revert;
                    onDrift = ECAR_STATE.None;
                    // offdrift
                    mCurrentGroundColor = mCurentPickColor;
                }
                else
                {
                    if(speedUp >= 0.8f)
                    {
                        if (PickColorList.DRIFT_COLOR == mCurentPickColor)
                        {
                            driftState = EDRIFT_STATE.Drift;
                            onDrift = ECAR_STATE.Drift;

                            mCurrentGroundColor = mCurentPickColor;
                        }
                    }
                    else
                    {
                        driftState = EDRIFT_STATE.None;
                    }
                }
            }
            else
            {
                // Same colour as the previous call.
                if(PickColorList.CLEAR_COLOR == mCurentPickColor)
                {
                    // Revert from the previous call is kept here unless Update has already reset
                    // it.
                    if(mLastDriftState != EDRIFT_STATE.Revert)
                    {
                        driftState = EDRIFT_STATE.None;
                        mCurrentGroundColor = mCurentPickColor;
                    }
                    else
                    {
                        // 在回升状态累计回升时
                        mRevertTimePass += deltaTime;
                    }
                }
                else
                {
                    // 没有速度就退出漂移状态
                    if(speedUp < 0.8f)
                    {
                        driftState = EDRIFT_STATE.None;
                    }
                    
                }
                
            }

            mLastDriftState = driftState;
            return onDrift;
        }

        void Interal_Update(float deltaTime)
        {
            // Revert lasts only until the next Update.
            if(EDRIFT_STATE.Revert == mLastDriftState)
            {
                mLastDriftState = EDRIFT_STATE.None;
            }
        }
    }
}
