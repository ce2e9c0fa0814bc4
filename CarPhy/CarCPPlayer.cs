/*
 * Moves a car along a recorded path of timed samples from AISampleList. Each frame it advances a
 * path clock scaled by the current speed factor and interpolates a position and rotation between
 * the two samples around that clock. It then places the car at an offset from that path point. The
 * offset is a radius swung by the angle between the shown heading and the sample heading, plus
 * pushes from collisions and walls, and every step is smoothed by a lerp. InternalUpdate runs the
 * whole chain in a fixed order: boost timers, collision response, speed, path lookup, steering,
 * placement, then the drift and body node rotations, state notifications and clearing of the
 * collision lists. CheckInput keeps mLastKeyState current, and the steering step reads it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CarPhy
{
    public class CarCPPlayer : AIBase
    {
        /// <summary>
        /// Scales the rate of the shown-yaw lerps in InternalUpdate. It stays 0 until SetCarParam
        /// runs, so before that the auto-drive and key steering cannot turn the shown heading.
        /// </summary>
        float LEFT_RIGHT_SHOW_MAX_ANGLE_DELTA { get; set; }

		/// <summary>
		/// Assigned to the box collider's GameObject in the constructor.
		/// </summary>
		readonly int COLLIDER_LAYER = 25;//for event collider layer 组碰撞层

		/// <summary>
		/// Applied after the sample rotation to bring mOffset into the sample's frame: offset x
		/// maps to the sample's forward and offset z to its left, because a -90° yaw turns +X into
		/// +Z and +Z into -X.
		/// </summary>
		readonly Quaternion MOVE_EULER = Quaternion.Euler (new Vector3 (0f, -90f, 0f));

		Vector3 mLastPosition = Vector3.zero;

		/// <summary>
		/// Every tuning value below starts with this default and is overwritten when SetCarParam is
		/// called.
		/// </summary>
		float LEFT_RIGHT_SHOW_MAX_ANGLE = 45f; //for keydown max showangle at y 左右按键最大旋转角度，也就是车头摆向的角度

		float MOVE_RADIUS = 10f; // by myself to move 移动半径小一点，更容易转向

        float DEFAULT_DRAW_BOARD = 0.4f; // 默认左右按键返回值数值 

        float DRAWBOARDINCREASE = 1f; // 手按键增加左右摇杆数值(水平轴)的力

        /// <summary>
        /// The target that mCurRadius lerps toward, and so the full length of the offset vector
        /// that places the car away from the path point.
        /// </summary>
        float BIG_CYCLE_RADIUS = 18.2f; // for turn left 右侧 转圈时候的半径值

		float MIN_DEGREE = 10f; // 统计最近10个点，如果不到 10度左右搬运5个点到 done!里面

		float MIN_ROTATE_SPEED_MUL = 0.2f; //未漂移时候最小的旋转速度乘数

		float MAX_ROTATE_SPEED_MUL = 1f; //未漂移时候最大的旋转速度乘数

		/// <summary>
		/// Multiplies RealDeltaTime to form t, the shared lerp factor for most of the smoothing in
		/// InternalUpdate.
		/// </summary>
		float CTRL_TIME_MUL = 1f; //输入左右摇杆后车运动无力插值速度补偿乘数

		float KEY_DOWN_ROTATE = 30f; //左右按键时候搬运的角度偏移

		float KEY_DOWN_DRIFT_ROTATE = 15f; // 旋转时候一步旋转的角度，也就是1f / 60 内旋转角度

		float ROTATE_DELTA = 1f; // 未漂移状态下进入漂移的角度

        float ROTATE_DRIFT_DELTA = 1f; // for default 漂移状态下每帧增加的角速度

		/// <summary>
		/// ROTATE_MIN_SPEED and ROTATE_MAX_SPEED clamp mSpeedUp before it scales the drift yaw rate
		/// in UpdateDrift.
		/// </summary>
		float ROTATE_MIN_SPEED = 0.4f; // 最小增加速度

        float ROTATE_MAX_SPEED = 1f; //最大角速度

		float COLLISION_DOWN = 0.85f; //汽车碰撞弹起来的力值

		float COLLISION_CAR_DOWN = 0.8f; //汽车之间发生碰撞时候的小力

		/// <summary>
		/// COLLISION_MIN_POWER and COLLISION_MAX_POWER clamp mSpeedUp when the sideways push is
		/// sized on a wall hit.
		/// </summary>
		float COLLISION_MIN_POWER = 0.2f; //汽车碰撞后弹起来的作用力最小值

		float COLLISION_MAX_POWER = 0.8f; //汽车碰撞后弹起来的作用力大小影响v * deltatime

        float COLLISION_LINE_CUT_OFF = 0.5f; // 碰撞时候速度的 衰减 ，这里是影响 向前向后速度的衰减

		float COLLISION_BASE_POWER = 5f; // 处理纯左右漂移的力值衰减 碰撞左右墙壁时候的值

		float COLLISION_SIDE_CLOSE = 0.4f; // 碰撞周围墙壁时候，汽车旋转矫正的瞬间的力值比值

		float DIRFT_ANGLE = 20f; // 漂移的角度，也就是显示时候的角度

		float ROTATE_EXPECT_TIME = 0.3f; // 显示汽车朝向与行进方向所形成的角度的变化值 的 矫正值 漂移时矫正所用时间

		float ROTATE_NORMAL_EXPECT_TIME = 0.5f; // 非漂移状态下 显示朝向的矫正恢复时间

		/// <summary>
		/// Scratch Euler angles that both UpdateDrift and UpdateCarBody overwrite before use.
		/// </summary>
		protected Vector3 mShowCarangles = Vector3.zero; //for CarBody myself 车体自己操持的成员变量。
        // End! for CarParams-------------------------------------------------------------

		Transform mCarBody; //for local all 车整体
		Transform mCar; //缓动节点
		Transform mAnimNode; // 车体检测的根节点
		Transform mDriftNode; // 车漂移旋转的节点

        float mCurDisLeftSide = 0f; // for left side 左侧墙壁距离
        float mCurDisRightSide = 0f; // for right side 右侧墙壁距离

		float mDir = 0; // 只有0,1,-1三种状态 ，左侧有墙壁，右侧有墙壁，都没有。
        
        float mSampleyRotate = 0f; //for current y rotate 当前y轴的旋转值

		float mRadDeltaAngle = 0f; // angle convert to Rad 角度转弧度的值

        Vector3 mTargetOffset = Vector3.zero; //for convert vector3

        /// <summary>
        /// Grows toward BIG_CYCLE_RADIUS and is cut by COLLISION_LINE_CUT_OFF on every frame with a
        /// collision, so hits pull the car back toward the path point.
        /// </summary>
        float mCurRadius = 0f; //for lerp to target radius

        float mDeltaAngle = 0f; //角度偏移值 = 搬运点朝向y 和当前朝向y的差值，车原来的朝向跟显示朝向的差值

        protected bool mFristCollideEnter = false; //for first collide! 第一次碰撞
		protected bool mUnlockCtrl = false; // 首次碰撞后解锁操作摇杆
		/// <summary>
		/// Decays toward zero every frame and is set sideways again on each wall-layer hit.
		/// </summary>
		protected Vector3 mDriftOffset = Vector3.zero; // 漂移状态下两个点偏移的具体值
		protected Quaternion mCartargetRot = Quaternion.identity; // 生成的临时四元数
		protected Quaternion mDirectionRot = Quaternion.identity; // care! react black floor 四元数
        protected bool mLockLine = false; //碰撞车身锁定，锁定时候将明确的碰撞方向传给车
        protected DriftObject mDriftObject = null; //漂移相关数据

        /// <summary>
        /// The drift yaw from UpdateDrift before the left/right key adjustment is added.
        /// </summary>
        protected float mLastMoveAngle = 0f;

		/// <summary>
		/// UpdateDrift reads GetTargetRotation between the BeginPick and EndPick calls in
		/// InternalUpdate.
		/// </summary>
		protected CarWheelCollision mWheelCollision;

        /// <summary>
        /// Ground tilt is smoothed here at 6× RealDeltaTime and kept apart from the drift yaw.
        /// </summary>
        protected Quaternion mCurrentGroundRot = Quaternion.identity; //对车身施加的地面偏移值(四元数类型)
        protected Vector3 mLastTerrainRotation = Vector3.zero; // 对车身施加的地面偏移值(欧拉角类型)

        /// <summary>
        /// The drift yaw is kept on its own so the ground tilt can be composed onto it each frame
        /// without compounding.
        /// </summary>
        protected Quaternion mDriftNodeRot = Quaternion.identity;

		/// <summary>
		/// Leaves every node and helper null.
		/// </summary>
		public CarCPPlayer(){}

		/// <summary>
		/// Needs the listed child paths under root. Transform.Find returns null for a missing path,
		/// and the next Find on that null throws.
		/// </summary>
		public CarCPPlayer(Transform root, Rigidbody rigidbody):
            base(root, rigidbody)
        {
            mDriftObject = new DriftObject();

			mCarBody = root.Find ("Scene Root/ROOT/carbone/MODE");

			mCar = mCarBody.Find ("carmode/carbody");

			mAnimNode = mCar.Find ("car"); // 单独摇摆节点

            // Resolves to the same transform as mAnimNode (carmode/carbody/car under mCarBody).
            mDriftNode = mCarBody.Find ("carmode/carbody/car"); // 漂移旋转节点

            mWheelCollision = new CarWheelCollision();
            mWheelCollision.SetupCarWheel(mDriftNode);

            // Takes the first BoxCollider found on root or its children.
            mBox = root.GetComponentInChildren(typeof(BoxCollider)) as BoxCollider;
            if (null == mBox)
            {
                Debug.LogError("Missing Collider");
            }
            // 设置collider的layer为25，跟其他车碰撞
            mBox.gameObject.layer = COLLIDER_LAYER;
            // Centre of the box's front face in local space; for example, center (0, 0.5, 0) and
            // size.z 4 give (0, 0.5, 2).
            mPickOffset = mBox.center + new Vector3(0f, 0f, mBox.size.z / 2f);

            mSpeedUp = 0f;
            // -1 marks the lead-in phase, in which InternalUpdate interpolates from mAIOffset's
            // start pose to its end pose before switching to the sample list.
            mCurrentSampleIndex = -1;
            CURRENT_GROUND_COLOR = PickColorList.CLEAR_COLOR;
        }

        public override void ResetPosition(Vector3 pos)
        {
            // Syncing mLastPosition keeps the first velocity after a reset from spanning the jump.
            base.ResetPosition(pos);
            mLastPosition = pos;
        }

        /// <summary>
        /// Copies the tuning values from param over the field defaults;
        /// LEFT_RIGHT_SHOW_MAX_ANGLE_DELTA has no other source.
        /// </summary>
        public override void SetCarParam(CarParam param)
        {
            MAX_SPEED = param.MAX_SPEED;
            SPEED_UP_DELTA = param.SPEED_UP_DELTA;
            MAX_SPEED_UP = param.MAX_SPEED_UP;
            LEFT_RIGHT_SHOW_MAX_ANGLE = param.LEFT_RIGHT_SHOW_MAX_ANGLE;
            LEFT_RIGHT_SHOW_MAX_ANGLE_DELTA = param.LEFT_RIGHT_SHOW_MAX_ANGLE_DELTA;
            MOVE_RADIUS = param.MOVE_RADIUS;
            DEFAULT_DRAW_BOARD = param.DEFAULT_DRAW_BOARD;
            DRAWBOARDINCREASE = param.DRAWBOARDINCREASE;
            BIG_CYCLE_RADIUS = param.BIG_CYCLE_RADIUS;
            MIN_DEGREE = param.MIN_DEGREE;
            MIN_ROTATE_SPEED_MUL = param.MIN_ROTATE_SPEED_MUL;
            MAX_ROTATE_SPEED_MUL = param.MAX_ROTATE_SPEED_MUL;
            CTRL_TIME_MUL = param.CTRL_TIME_MUL;
            KEY_DOWN_ROTATE = param.KEY_DOWN_ROTATE;
            KEY_DOWN_DRIFT_ROTATE = param.KEY_DOWN_DRIFT_ROTATE;
            ROTATE_DELTA = param.ROTATE_DELTA;
            ROTATE_DRIFT_DELTA = param.ROTATE_DRIFT_DELTA;
            ROTATE_MIN_SPEED = param.ROTATE_MIN_SPEED;
            ROTATE_MAX_SPEED = param.ROTATE_MAX_SPEED;
            COLLISION_DOWN = param.COLLISION_DOWN;
            COLLISION_CAR_DOWN = param.COLLISION_CAR_DOWN;
            COLLISION_MIN_POWER = param.COLLISION_MIN_POWER;
            COLLISION_MAX_POWER = param.COLLISION_MAX_POWER;
            COLLISION_LINE_CUT_OFF = param.COLLISION_LINE_CUT_OFF;
            COLLISION_BASE_POWER = param.COLLISION_BASE_POWER;
            COLLISION_SIDE_CLOSE = param.COLLISION_SIDE_CLOSE;
            DIRFT_ANGLE = param.DIRFT_ANGLE;
            ROTATE_EXPECT_TIME = param.ROTATE_EXPECT_TIME;
            ROTATE_NORMAL_EXPECT_TIME = param.ROTATE_NORMAL_EXPECT_TIME;
        }

		/// <summary>
		/// Scales both the per-frame path step and the speed factor: 0.5 halves both, 1 keeps them,
		/// 0 stops the car until mSpeedUp regrows.
		/// </summary>
		public override void SlowDown(float lostPercent)
        {
            TotalDeltaTime *= lostPercent;
            mSpeedUp *= lostPercent;
        }
        #region Update AI Logic

        protected override void InternalUpdate(float deltaTime)
        {
            // The shared lerp factor; with CTRL_TIME_MUL 1 and a step of 1/60, each lerp closes
            // about 1.7% of its gap per frame.
            float t = CTRL_TIME_MUL * RealDeltaTime;//计算差值的t值

            // Any time scale below 1, including 0, skips the whole update, and the collision lists
            // are left as they are.
            if (1 > Time.timeScale)
            {
                return;
            }

            // While initialising, the car eases toward the start pose; the update does not return
            // here and goes on below.
            if (mInitPos)//初始化时讲car初始位置设置为车图表样本插帧[0]的起点位置信息，并将车身朝向设置为朝向[0]的朝向
            {
                MoveToSample();
            }

		    // Returning here also skips the clearing of the collision lists at the end.
		    if (!EnableControl)
		    {
                return;
            }
            
            // A collision this frame gives control back before the lost-control check below.
            if (mCollisionList.Count > 0)
            {
                mIsLostControl = false;// 允许车体有碰撞后我在给你控制权
            }

            // While control is lost, the speed factor, path step and reported speed stay zero, so
            // the car holds its place on the path.
            if (mIsLostControl)
            {
                TotalDeltaTime = 0f;
                mSpeedUp = 0f;
                mVel = 0;
                return;
            }

            // IsSpeedUp, IsSmallJet and IsSceneSpeedUp each work the same way: the time passed
            // grows by RealDeltaTime until it reaches its maximum, and then the flag clears and
            // the timer resets.
            if (IsSpeedUp)
            {
                if (mAccTimePass >= SpeedUpMaxTime)
                {
                    IsSpeedUp = false;
                    ResetAccTime();
                }
                else
                {
                    mAccTimePass += RealDeltaTime;
                }
            }

            if (IsSmallJet)
            {
                if (mSmallJetTimePass >= SmallJetMaxTime)
                {
                    IsSmallJet = false;
                    ResetSmallJetTime();
                }
                else
                {
                    mSmallJetTimePass += RealDeltaTime;
                }
            }

            if (IsSceneSpeedUp)
            {
                if (mSceneSpeedUpTimePass >= SceneSpeedUpMaxTime)
                {
                    IsSceneSpeedUp = false;
                    ResetSceneSpeedUpTime();
                }
                else
                {
                    mSceneSpeedUpTimePass += RealDeltaTime;
                }
            }

			// Both collision offsets fade toward zero by t, so a push lasts only briefly after the
			// hit.
			BoxOffset = Vector3.Lerp(BoxOffset, Vector3.zero, t);

            mDriftOffset = Vector3.Lerp(mDriftOffset, Vector3.zero, t);

            // solve for two boxcollider hited
            if (mCollisionPointList.Count > 0)
            {
                // Wall push along the sample's x axis, signed by MathfEx.Sign of mOffset.z. With
                // the defaults, mSpeedUp 1 is clamped to 0.8 and gives 5 × 0.8 = 4 units, while
                // mSpeedUp 0.1 is clamped to 0.2 and gives 1.
                mDriftOffset.x = COLLISION_BASE_POWER * MathfEx.Sign(mOffset.z) * Mathf.Clamp(mSpeedUp, COLLISION_MIN_POWER, COLLISION_MAX_POWER);
                mSpeedUp *= COLLISION_DOWN;
                // Only the first queued wall collision is reported.
                NotifyCarCollider(mCollisionPointList[0]);

                // Pulls the shown yaw 40% of the way toward the sample heading at the default
                // COLLISION_SIDE_CLOSE; for example, shown 30° and sample 0° give 18°.
                mShowRotation.y = Mathf.LerpAngle(mShowRotation.y, mCurrentSampleRotation.eulerAngles.y, COLLISION_SIDE_CLOSE) % 360;
            }

			// Each car hit is taken into root-local space and BoxOffset moves away from it. A car
			// ahead (z > 0) slows this car by COLLISION_DOWN. The loop stops at the first car
			// level or behind, which lends its speed; cars ahead that come earlier in the list
			// have each already applied.
			for (int i = 0; i < mCollisionList.Count; i ++)
			{
				Vector3 collPos = mRoot.InverseTransformPoint (mCollisionList [i].mOtherPos);
				
				if (collPos.z <= 0)
				{

                    // A faster rear car's step is averaged into mMulSpeed; for example, mMulSpeed
                    // 0 and its step 0.02 give 0.01.
                    if (mCollisionList[i].mTargetDeltaTime * mCollisionList[i].mSpeedUp > TotalDeltaTime)
                    {
                        mMulSpeed = (mMulSpeed + mCollisionList[i].mTargetDeltaTime * mCollisionList[i].mSpeedUp) / 2;
                    }

                    /// 定位碰撞点
                    BoxOffset.z += -collPos.z;
                    BoxOffset.x -= collPos.x;

                    if (mSpeedUp < mCollisionList [i].mSpeedUp) 
                    {
                        mSpeedUp = mCollisionList [i].mSpeedUp;
                    }
                    break;
                }
                else
                {
                    /// 定位碰撞点匹配
                    BoxOffset.z += -collPos.z;
                    BoxOffset.x -= collPos.x;
                    mSpeedUp *= COLLISION_DOWN;
				}
			}

            // During any boost, mSpeedUp is first lifted to at least 0.8 and then ramps toward 1 +
            // MAX_SPEED_UP; without a boost it is capped at 1.
            if (IsSpeedUp || IsSceneSpeedUp || IsSmallJet)
            {
                if (mSpeedUp < 0.8f)
                {
                    mSpeedUp = 0.8f;
                }

				mSpeedUp = Mathf.Clamp(mSpeedUp + RealDeltaTime * SPEED_UP_DELTA, 0f, 1f + MAX_SPEED_UP);
            }
            else
            {
				mSpeedUp = Mathf.Clamp(mSpeedUp + RealDeltaTime * SPEED_UP_DELTA, 0f, 1f);
            }

            // The bonus step borrowed from a rear car decays toward zero over time.
            mMulSpeed = Mathf.Lerp(mMulSpeed, 0, deltaTime);

			// Path time advanced this frame: at mSpeedUp 1 with no bonus it follows game time, and
			// at 0.5 it runs at half rate.
			TotalDeltaTime = Mathf.Lerp (TotalDeltaTime, (mMulSpeed + deltaTime) * mSpeedUp, t);

			if (mCollisionList.Count > 0 || mCollisionPointList.Count > 0)
			{
				mCurRadius *= COLLISION_LINE_CUT_OFF;
			}
            
            // mEscapedTime is the car's position along the path, measured in sample time.
            mEscapedTime += TotalDeltaTime; // 车体记录的 用来读取 最小样本均距离之和

            // Lead-in: with mTimeOffset 2 and mEscapedTime 1, mT is 0.5 (the midpoint). At 2.1 the
            // index becomes 0 and 0.1 is carried over. A zero mTimeOffset skips the lead-in at
            // once.
            if (-1 == mCurrentSampleIndex)
            {
                if (mEscapedTime < mAIOffset.mTimeOffset)
                {
                    mT = mEscapedTime / mAIOffset.mTimeOffset;
                    mCurrentSamplePosition = Vector3.Lerp(mAIOffset.mStartPos, mAIOffset.mToPos, mT);
                    mCurrentSampleRotation = Quaternion.Lerp(mAIOffset.mStartRotation, mAIOffset.mToRotation, mT);
                }
                else
                {
                    mCurrentSampleIndex = 0;
                    mEscapedTime -= mAIOffset.mTimeOffset;
                }
            }
            else if (mEscapedTime >= AISampleList.Instance().mList[AISampleList.Instance().mList.Count - 1].mTime)
            {
                mCurrentSampleIndex = 0;
                mEscapedTime = AISampleList.Instance().mList[mCurrentSampleIndex].mTime;
                mEscapedTime += TotalDeltaTime;
            }

            if (mCurrentSampleIndex >= 0)
            {
                // 顺序找当前最小警拥有效点 b区间 [a,  b)  的区间范围 mEscapedTime用来插值出车体应该在的位置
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

            mDir = MathfEx.GetDirByDistance(mCurDisLeftSide, mCurDisRightSide);// dir >0 turnright; <0 turnleft

			mSampleyRotate = mCurrentSampleRotation.eulerAngles.y;//四元数还是要转化为欧拉角

			mShowRotation.x = mCurrentSampleRotation.eulerAngles.x; //atx ,z not change 轴和z轴没有变

			mShowRotation.z = mCurrentSampleRotation.eulerAngles.z;

            // Signed shown-minus-sample yaw in [-180, 180]; for example, sample 350° and shown 10°
            // give 20°.
            mDeltaAngle = Mathf.DeltaAngle(mSampleyRotate, mShowRotation.y);// 当前朝向与车体朝向的夹角

			float fabsDrawBoard = Mathf.Abs(mLastKeyState.HorizontalDrawboard);

			int sign = (int)Mathf.Sign (mController.Rotate);

			// Auto-drive eases the shown yaw back to the sample heading. Held keys aim it at the
			// sample yaw plus up to LEFT_RIGHT_SHOW_MAX_ANGLE, scaled by the drawboard in gravity
			// mode or by the full key sign otherwise. For example, 45 × 0.5 + 90 gives a target of
			// 112.5°. With neither, only collisions move it.
			if (mController.IsAutoDrive) {
                mShowRotation.y = Mathf.LerpAngle(mShowRotation.y, 0 + mSampleyRotate, RealDeltaTime * CarController.rotate * LEFT_RIGHT_SHOW_MAX_ANGLE_DELTA) % 360;
			}
			else if (mController.IsLeftKeyDown || mController.IsRightKeyDown) {
				// A slow car steers its shown heading more slowly, down to MIN_ROTATE_SPEED_MUL
				// times the rate.
				float mul = Mathf.Clamp(mSpeedUp, MIN_ROTATE_SPEED_MUL, MAX_ROTATE_SPEED_MUL);

				if (CarController.mGravity) {
					mShowRotation.y = Mathf.LerpAngle(mShowRotation.y, LEFT_RIGHT_SHOW_MAX_ANGLE * mLastKeyState.HorizontalDrawboard + mSampleyRotate, RealDeltaTime * CarController.rotate * LEFT_RIGHT_SHOW_MAX_ANGLE_DELTA * mul) % 360;
				} else {
					mShowRotation.y = Mathf.LerpAngle(mShowRotation.y, LEFT_RIGHT_SHOW_MAX_ANGLE * sign + mSampleyRotate, RealDeltaTime * fabsDrawBoard * LEFT_RIGHT_SHOW_MAX_ANGLE_DELTA * mul) % 360;
				}
			}

            // The radius grows at a rate scaled by speed, so a slow car swings out slowly.
            mCurRadius = Mathf.Lerp(mCurRadius, BIG_CYCLE_RADIUS, t * mSpeedUp);

            /// finally solve
            mRadDeltaAngle = -mDeltaAngle * Mathf.Deg2Rad;

			mTargetOffset = new Vector3(mCurRadius * Mathf.Cos(mRadDeltaAngle), 0, mCurRadius * Mathf.Sin(mRadDeltaAngle));

            mOffset = Vector3.Lerp(mOffset, mTargetOffset, t);

            mRotationToSet = Quaternion.Lerp(mRotationToSet, Quaternion.Euler(mShowRotation), t);

            // Target point minus the current position, so mPositionToSet + mDeltaTranslate is the
            // offset path point itself.
            mDeltaTranslate = mCurrentSamplePosition + mCurrentSampleRotation * MOVE_EULER * mOffset - mPositionToSet; 

            // The collision offsets are applied in the sample's frame without MOVE_EULER, so their
            // x is the sample's sideways axis.
            Vector3 targetLerp = (mPositionToSet + mDeltaTranslate + mCurrentSampleRotation * BoxOffset + mCurrentSampleRotation * mDriftOffset);

            mPositionToSet = UnityEngine.Vector3.Lerp(mPositionToSet, targetLerp, t);

            // Velocity and mVel come from the path samples, not from the offset car position; mVel
            // is the truncated distance per second.
            mVelocity = mCurrentSamplePosition - mLastPosition;

            mVel = (int)(Velocity.magnitude / RealDeltaTime);

            mLastPosition = mCurrentSamplePosition;

            // record point motion vector! 可能会有车飞离的bug
            mSamplePointVector = mCurrentSamplePosition - mLastSamplePoint;
            mLastSamplePoint = mCurrentSamplePosition;

            // BeginPick and EndPick bracket the drift update because UpdateDrift reads the wheel
            // picks.
            mWheelCollision.BeginPick();


            // mDriftState here is still last frame's value, since CalculateCurrentState refreshes
            // it further down.
            UpdateDrift(mDriftState, RealDeltaTime);
            UpdateCarBody(deltaTime, mDeltaAngle, mDriftState != EDRIFT_STATE.None);

            mWheelCollision.EndPick();

            // Only x and z are written; height is left to other code.
            RealCarPosition.x = mPositionToSet.x;
            RealCarPosition.z = mPositionToSet.z;

            mDriftObject.Update(RealDeltaTime);

            CalculateCurrentState(deltaTime);
            CalculatePickGroundState(deltaTime);

            
            mLastKeyState.CopyController(mController);
            
            // Clearing here makes each collision act in exactly one updated frame.
            mCollisionList.Clear();
            mCollisionPointList.Clear();
        }

		/// <summary>
		/// Eases toward mAIOffset's start pose at the RealDeltaTime rate and discards any queued
		/// collisions.
		/// </summary>
		void MoveToSample()
		{
			mPositionToSet = Vector3.Lerp (mPositionToSet, mAIOffset.mStartPos, RealDeltaTime);

			mRotationToSet = Quaternion.Lerp (mRotationToSet, mAIOffset.mStartRotation, RealDeltaTime);

			RealCarPosition.x = mPositionToSet.x;

			RealCarPosition.z = mPositionToSet.z;

			mCollisionList.Clear ();

			mCollisionPointList.Clear ();
		
		}

        /// <summary>
        /// Runs after UpdateDrift, so when not drifting it eases the drift node UpdateDrift just
        /// posed back toward identity at twice the rate. The incoming deltaAngle is replaced by the
        /// whole-degree yaw gap between root and sample, which becomes body roll; for example, root
        /// 80° and sample 95° give a roll target of 15°.
        /// </summary>
        void UpdateCarBody(float deltaTime, float deltaAngle, bool drfit)
        {
			if(!drfit)
			{
				mDriftNode.localRotation = Quaternion.Lerp(mDriftNode.localRotation, Quaternion.identity, RealDeltaTime * 2);
			}
			
            deltaAngle = (int)Mathf.DeltaAngle(mRoot.eulerAngles.y, mCurrentSampleRotation.eulerAngles.y);
            mShowCarangles = new Vector3(0, 0, deltaAngle);
            mCartargetRot = Quaternion.Euler(mShowCarangles);

            mCarBody.localRotation = Quaternion.Lerp(mCarBody.localRotation, mCartargetRot, RealDeltaTime);
        }

        /// <summary>
        /// Without a drift, degree stays 0, so only the keys turn the node, though DriftSide is
        /// still refreshed when gravity mode is off. While drifting, degree is DIRFT_ANGLE ×
        /// DriftSide; for example, 20 × 0.5 = 10, and a left key with KEY_DOWN_DRIFT_ROTATE 15
        /// gives -5. The node's final rotation is this yaw combined with the ground tilt.
        /// </summary>
        void UpdateDrift(EDRIFT_STATE type, float deltaTime)
        {
            //最终结果degree
            float degree = 0f;
            float keyDownRotate = KEY_DOWN_ROTATE;
            float baseDrift = ROTATE_DELTA;

            if (EDRIFT_STATE.None == type)
            {
                degree = 0f;
                keyDownRotate = KEY_DOWN_ROTATE;
                baseDrift = ROTATE_DELTA;

                if (!CarController.mGravity)
                {
                    DriftSide = GetHeadDriftAngle();
                    degree *= DriftSide; // * mSpeedUp
                    LastDriftSide = DriftSide;
                }
            }
            else
            {
                degree = DIRFT_ANGLE;
                keyDownRotate = KEY_DOWN_DRIFT_ROTATE;
                baseDrift = ROTATE_DRIFT_DELTA;

                DriftSide = GetHeadDriftAngle();
                degree *= DriftSide; // * mSpeedUp
                LastDriftSide = DriftSide;
            }

            mLastMoveAngle = degree;
            
            if (mController.IsLeftKeyDown || mController.IsRightKeyDown)
            {
                if (!CarController.mGravity)
                {
                    if (mController.IsLeftKeyDown)
                    {
                        degree -= keyDownRotate;
                    }
                    else if (mController.IsRightKeyDown)
                    {
                        degree += keyDownRotate;
                    }
                }
            }
            
            // For example, ROTATE_DRIFT_DELTA 1 with mSpeedUp 0.2 is clamped up to 0.4 and gives a
            // yaw lerp rate of 0.4 × RealDeltaTime.
            baseDrift *= Mathf.Clamp(mSpeedUp, ROTATE_MIN_SPEED, ROTATE_MAX_SPEED);

            Vector3 groundNormal = mRh.normal;
            Vector3 transformForward = mDriftNode.forward; // ahead
            // Two cross products project the node's forward onto the ground plane; the angle
            // between the projection and the real forward is the pitch, signed by whether forward
            // leans along the normal.
            Vector3 temp_side = Vector3.Cross(groundNormal, transformForward);
            //find the actual forward
            Vector3 actual_forward = Vector3.Cross(temp_side, groundNormal);
            float sign_slopey = MathfEx.Sign(UnityEngine.Vector3.Dot(transformForward, groundNormal));
            float slopey = Vector3.Angle(actual_forward, transformForward) * sign_slopey;


            //right
            Vector3 transformRight = mDriftNode.right;
            //ahead
            Vector3 temp_ahead = Vector3.Cross(transformRight, groundNormal);
            //find the actual right
            Vector3 actual_right = Vector3.Cross(groundNormal, temp_ahead);
            // Same projection for the right axis gives the roll, with its sign inverted.
            float sign_slopex = -MathfEx.Sign(UnityEngine.Vector3.Dot(transformRight, groundNormal));
            float slopex = Vector3.Angle(actual_right, transformRight) * sign_slopex;

            Vector3 slopeRotation = new Vector3(slopey, 0, slopex);

            Vector3 targetRotation = mWheelCollision.GetTargetRotation(transformForward, transformRight);

            // The wheel-based rotation takes the same pitch and roll signs before it is added to
            // the slope angles.
            targetRotation.x *= sign_slopey;
            targetRotation.z *= sign_slopex;

            Vector3 targetGroundRot = slopeRotation + targetRotation;

            mCurrentGroundRot = Quaternion.Lerp(mCurrentGroundRot, Quaternion.Euler(targetGroundRot), RealDeltaTime * 6f);

            mShowCarangles = new Vector3(0, degree, 0);
            mDriftNodeRot = Quaternion.Lerp(mDriftNodeRot, Quaternion.Euler(mShowCarangles), baseDrift * RealDeltaTime);
            // The ground tilt is composed after the drift yaw.
            mDriftNode.localRotation = mDriftNodeRot * mCurrentGroundRot;

            // Only the wheel part is kept, not the slope angles.
            mLastTerrainRotation = targetRotation;
        }

		public override void SetController(System.Object obj)
        {
            // The explicit cast throws for any object that is not a CarController.
            mController = (CarController)obj;
        }

		#region automatic test gamemode updates

        protected override void InternalUpdateNormal(float deltaTime)
        {
            PickGround();
            Apply();
        }
        #endregion


        /// <summary>
        /// Eases the anim node's yaw toward five times the input, using Horizontal in gravity mode
        /// and Rotate otherwise; for example, input 1 gives 5°.
        /// </summary>
        protected void PlayAnimNode(float deltaTime)
        {
            if (null == mAnimNode)
            {
                return;
            }
            float rotate;
            if (CarController.mGravity)
            {
                rotate = mController.Horizontal;
            }
            else
            {
                rotate = mController.Rotate;
            }
            Vector3 euler = mAnimNode.localEulerAngles;
            euler.y = Mathf.LerpAngle(euler.y, rotate * 5, mDeltaTime);
            mAnimNode.localRotation = Quaternion.Euler(euler);
        }

        //drawBoard means horizontal!关键的曲线差值逻辑!
        protected override void CheckInput()
        {
            // With keys, a drawboard at 0 starts at DEFAULT_DRAW_BOARD × Rotate and then grows by
            // RealDeltaTime × Rotate × DRAWBOARDINCREASE, clamped to ±CarController.rotate. A
            // direction change resets it to 0 before adding the step; for example, holding right
            // then pressing left gives about -0.0167 at 60 frames per second, not -0.4. In gravity
            // mode the drawboard is the raw Horizontal axis.
            if (mController.IsLeftKeyDown || mController.IsRightKeyDown)
            {
                if (CarController.mGravity)
                {
                    mLastKeyState.HorizontalDrawboard = mController.Horizontal;
                    mLastKeyState.Horizontal = Mathf.Lerp(mLastKeyState.Horizontal, CarController.rotate * UnityEngine.Mathf.Sign(mController.Horizontal), RealDeltaTime);
                }
                else
                {
                    if (0 == mLastKeyState.HorizontalDrawboard)
                    {
                        mLastKeyState.HorizontalDrawboard = DEFAULT_DRAW_BOARD * mController.Rotate;
                    }

                    if (!MathfEx.SameSign(mLastKeyState.HorizontalDrawboard, mController.Rotate))
                    {
                        mLastKeyState.HorizontalDrawboard = 0;
                    }

                    mLastKeyState.HorizontalDrawboard = Mathf.Clamp(mLastKeyState.HorizontalDrawboard + RealDeltaTime * mController.Rotate * DRAWBOARDINCREASE,
                                                                    -CarController.rotate,
                                                                    CarController.rotate);

					mLastKeyState.Horizontal = Mathf.Lerp(mLastKeyState.Horizontal, mController.Rotate, RealDeltaTime);
                    
                }
                // Eases toward how hard either key is held, whatever its side.
                mLastKeyState.HorizontalKeyDown = Mathf.Lerp(mLastKeyState.HorizontalKeyDown, Mathf.Abs (mController.Rotate), RealDeltaTime);
            }
            else
            {
                // Releasing resets the drawboard at once, while the two axes ease back to 0.
                mLastKeyState.HorizontalDrawboard = 0f;
                mLastKeyState.Horizontal = Mathf.Lerp(mLastKeyState.Horizontal, 0, RealDeltaTime);
                mLastKeyState.HorizontalKeyDown = Mathf.Lerp(mLastKeyState.HorizontalKeyDown, 0, RealDeltaTime);
            }
        }

        /// <summary>
        /// Returns null when there is no root or the path is empty.
        /// </summary>
        Transform FindNode(string path)
        {
            if (null == mRoot || string.IsNullOrEmpty(path))
                return null;
            return mRoot.Find(path);
        }
		#endregion 

        public override void OnCollisionEnter(Collision collision)
        {
            // Only layer-21 hits are queued; InternalUpdate treats them as wall hits and clears
            // them after one frame.
            if (collision.gameObject.layer == 21)
            {
                mCollisionPointList.Add(collision);
            }
        }

        /// <summary>
        /// Casts down from the root on the given layer. Returns the material colour of the hit
        /// object's MeshRenderer, or CLEAR_COLOR on a miss or when the object has no renderer.
        /// </summary>
        public override Color GetCurrentGroundColor(int layer)
        {
            Color curGround = PickColorList.CLEAR_COLOR;
            Transform curGroundRaycast;
            Vector3 downDir = Vector3.down;

            Vector3 curPosition = mRoot.position;
            if (PickLayer(curPosition, downDir, layer, out curGroundRaycast) &&
                null != curGroundRaycast)
            {
                MeshRenderer meshRender = curGroundRaycast.gameObject.GetComponent<MeshRenderer>();
                if (null != meshRender)
                {
                    curGround = meshRender.material.color;
                }
            }

            return curGround;
        }

        /// <summary>
        /// Sums the steps between the upcoming sample points into one path direction and compares
        /// it with last frame's sample motion. Aligned directions give magnitude 1 and
        /// perpendicular ones give 0, signed by MathfEx.AngleDir around the root's up. It returns 0
        /// when either lookup is null, a single point is returned, or either vector is zero.
        /// </summary>
        protected float GetHeadDriftAngle()
        {
            AISampleInfo[] nextSampleInfo = AISampleList.Instance().GetNextPoint(mCurrentSampleIndex, 6, 120);

            if (nextSampleInfo == null)
            {
                return 0;
            }

            AISampleInfo curSampleInfo = AISampleList.Instance().GetPoint(mCurrentSampleIndex);
            if (curSampleInfo == null)
            {
                return 0;
            }

            List<Vector3> list = new List<Vector3>();
            float cos = 0f;
            Vector3 lastPosition = nextSampleInfo[0].mPosition;
            int i = 0;
            for (i = 1; i < nextSampleInfo.Length; i++)
            {
                Vector3 vec = nextSampleInfo[i].mPosition - lastPosition;
                list.Add(vec);
                lastPosition = nextSampleInfo[i].mPosition;
            }
            Vector3 forwardVec = Vector3.zero;
            for (i = 0; i < list.Count; i++)
            {
                forwardVec += list[i];
            }

            Vector3 n = forwardVec.normalized;
            float p = n.sqrMagnitude;
            // Both values are 1 for any non-zero vector, so the later division only matters as the
            // zero check.
            float p1 = mSamplePointVector.normalized.sqrMagnitude;

            if (0 == p || 0 == p1)
            {
                return 0;
            }
            cos = Vector3.Dot(mSamplePointVector.normalized, forwardVec.normalized) / Mathf.Sqrt(p * p1);
            float sign = MathfEx.AngleDir(mSamplePointVector.normalized, forwardVec.normalized, mRoot.up);
            return cos * sign;
        }

        protected override void CalculateDriftState(float deltaTime)
        {
            AISampleInfo[] nextSampleInfo = AISampleList.Instance().GetNextPoint(mCurrentSampleIndex, 6);

            if (nextSampleInfo == null)
            {
                return;
            }

            AISampleInfo curSampleInfo = AISampleList.Instance().GetPoint(mCurrentSampleIndex);
            if (curSampleInfo == null)
            {
                return;
            }
        }

        /// <summary>
        /// IsSmallJet, IsSceneSpeedUp and IsSpeedUp are counted down by the timer blocks in
        /// InternalUpdate.
        /// </summary>
        protected override void InternalSmallJet()
        {
            base.InternalSmallJet();
            IsSmallJet = true;
            ResetSmallJetTime();

            NotifyCarSpeedUpType(ESPEEDUP_TYPE.SmallJet);
        }

        protected override void InternalSceneSpeedUp()
        {
            base.InternalSceneSpeedUp();
            IsSceneSpeedUp = true;
            ResetSceneSpeedUpTime();

            NotifyCarSpeedUpType(ESPEEDUP_TYPE.SceneSpeedUp);
        }

        protected override void InternalSpeedUp()
        {
            base.InternalSpeedUp();
            // A speed-up is ignored while control is lost.
            if (!mIsLostControl)
            {
                IsSpeedUp = true;
                ResetAccTime();

                NotifyCarSpeedUpType(ESPEEDUP_TYPE.SpeedUp);
            }
        }

        /// <summary>
        /// mDriftState is written through the out parameter, and a notification is sent only when
        /// it changes, once per transition.
        /// </summary>
        protected void CalculateCurrentState(float deltaTime)
        {
            Color curGround = GetCurrentGroundColor(PICK_COLOR_GROUND);

            ECAR_STATE curState = mDriftObject.CalculateCarState(curGround, mSpeedUp, deltaTime, out mDriftState);

            if (mLastDriftState != mDriftState)
            {
                NotifyCarState(curState);
            }

            mLastDriftState = mDriftState;
        }

        /// <summary>
        /// Notifies once per change of the colour below the car on the weather layer.
        /// </summary>
        protected void CalculatePickGroundState(float deltaTime)
        {
            Color curGround = GetCurrentGroundColor(PICK_WEATHER_GROUND);
            if (LastWeatherColor != curGround)
            {
                NotifyWeatherChange(curGround);
            }
            LastWeatherColor = curGround;
        }
	}
}
