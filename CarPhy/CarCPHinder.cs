/*
 * Drives an AI car along the shared AISampleList by elapsed time and shifts it sideways by a fixed
 * offset. SetStartIndex places the car on a start sample, and Run, Stop and Reset switch a
 * three-state machine that InternalUpdate reads each tick. In Run the car's clock speeds up
 * gradually, the two samples around that clock are interpolated, and the position eases toward the
 * offset target. Reset waits one second, then returns to the start sample and resumes running.
 */
using UnityEngine;

namespace CarPhy {
    public class CarCPHinder : AIBase
    {
        private const float RESET_TIME = 1.0f;
        enum EHinderState {
            None    = 0,
            Run     = 1,
            Reset   = 2,
        }

        private EHinderState mHinderState;
	    private int mStartSampleIndex = -1;
	    private float mResetTimePass;
        private Vector3 mDefaultOffset = Vector3.zero;
        /// <summary>
        /// A -90 degree yaw applied after the sample rotation, so an offset along x ends up along
        /// the sample's forward axis.
        /// </summary>
        private Quaternion MOVE_EULER = Quaternion.Euler(new Vector3(0,-90,0));

        public CarCPHinder()
        {
        }

        public CarCPHinder(Transform root, Rigidbody rigidbody) : base(root, rigidbody)
        {
            SPEED_UP_DELTA = 0.9f;
            mCurrentSampleIndex = -1;
        }

        public void SetStartIndex(int index, Vector3 offset)
        {
            mStartSampleIndex = index;
            mCurrentSampleIndex = index;
            mDefaultOffset = offset;
            
            MoveToStart();
        }

        public void Reset()
        {
            mCurrentSampleIndex = mStartSampleIndex;
            mHinderState = EHinderState.Reset;
		    mResetTimePass = 0;
        }

        public void Stop()
        {
            mHinderState = EHinderState.None;
        }

        public void Run()
        {
            mHinderState = EHinderState.Run;
        }

        public override void SetCarParam(CarParam param)
        {
            MAX_SPEED = param.MAX_SPEED;
            MAX_SPEED_UP = param.MAX_SPEED_UP;
        }

        private void MoveToStart()
        {
            AISampleInfo currentInfo = AISampleList.Instance().GetPoint(mCurrentSampleIndex);

            if (currentInfo != null)
            {
                mEscapedTime = currentInfo.mTime;
                mRotationToSet = currentInfo.mRotation;
                // Places the car exactly on the offset point with no easing, unlike the Run
                // branch.
                mPositionToSet = currentInfo.mPosition + mRotationToSet * MOVE_EULER * mDefaultOffset;                
                RealCarPosition = mPositionToSet;
            }
        }

	    protected override void InternalUpdate(float deltaTime)
        {
            if (!EnableControl) {
                return;
            }

            if (mHinderState == EHinderState.None) {
                return;
            }

            if (EHinderState.Reset == mHinderState) {

                mResetTimePass += RealDeltaTime;

                if (mResetTimePass >= RESET_TIME) {
                    MoveToStart();
                    Run();
                    return;
                }
            } else {

                // The speed factor rises by 0.9 per second of real time and stops at 1, so full
                // speed comes about 1.1 seconds after starting from zero.
                mSpeedUp = Mathf.Clamp(mSpeedUp + RealDeltaTime * SPEED_UP_DELTA, 0, 1);
                TotalDeltaTime = Mathf.Lerp(TotalDeltaTime, deltaTime * mSpeedUp, deltaTime);

                mEscapedTime += TotalDeltaTime;

                // Passing the last sample's time wraps the clock back to the first sample, so the
                // route loops.
                if (mEscapedTime >= AISampleList.Instance().mList[AISampleList.Instance().mList.Count - 1].mTime)
                {
                    mCurrentSampleIndex = 0;
                    mEscapedTime = AISampleList.Instance().mList[mCurrentSampleIndex].mTime;
                    mEscapedTime += TotalDeltaTime;
                }

                if (mCurrentSampleIndex >= 0)
                {
                    // The search only moves forward from the current index; if no pair brackets
                    // the clock, the previous interpolated sample is kept. Samples at times 2 and
                    // 4 with a clock of 3 give mT 0.5.
                    for (int i = mCurrentSampleIndex; i < AISampleList.Instance().mList.Count - 1; i++)
                    {
                        if (mEscapedTime >= AISampleList.Instance().mList[i].mTime
                            && mEscapedTime < AISampleList.Instance().mList[i + 1].mTime)
                        {
                            mCurrentSampleIndex = i;
                            mT = (mEscapedTime - AISampleList.Instance().mList[i].mTime) / (AISampleList.Instance().mList[i + 1].mTime - AISampleList.Instance().mList[i].mTime);
                            mCurrentSamplePosition = Vector3.Lerp(AISampleList.Instance().mList[i].mPosition, AISampleList.Instance().mList[i + 1].mPosition, mT);
                            mCurrentSampleRotation = Quaternion.Lerp(AISampleList.Instance().mList[i].mRotation, AISampleList.Instance().mList[i + 1].mRotation, mT);
                            break;
                        }
                    }                
                }

                mDeltaTranslate = mCurrentSamplePosition - mPositionToSet;
                // The delta terms cancel, so the target is the interpolated sample position plus
                // the rotated offset.
                Vector3 targetPosition = mPositionToSet + mDeltaTranslate + (mCurrentSampleRotation * MOVE_EULER) * mDefaultOffset;

                // Easing at a rate of 3.5 per second smooths jumps such as the loop wrap; only x
                // and z are copied, so the y of RealCarPosition is untouched here.
                mPositionToSet = Vector3.Lerp(mPositionToSet, targetPosition, RealDeltaTime * 3.5f);
                mRotationToSet = mCurrentSampleRotation;
                RealCarPosition.x = mPositionToSet.x;
                RealCarPosition.z = mPositionToSet.z;
            }
        }

        protected override void InternalUpdateNormal(float deltaTime)
        {
            PickGround();
            Apply();
        }
    }
}
