/*
 * Keeps four ground raycast picks, one per car side in front, rear, left, right order, and derives
 * body tilt angles from their hits. SetupCarWheel binds each pick to a child transform named by
 * the matching letter. BeginPick and EndPick run Pick and EndPick on every pick, and the angle
 * methods read each pick's stored hit point and normal. Pitch comes from the front and rear picks,
 * and roll from the left and right ones.
 */
using System;
using UnityEngine;

namespace CarPhy
{
    public class CarWheelCollision
    {
        /// <summary>
        /// WHEEL_LIST and WHEEL_POS_NAME_LIST are matched by index, so reordering one without the
        /// other binds a pick to the wrong child.
        /// </summary>
        public static EWHEEL_POS[] WHEEL_LIST = new EWHEEL_POS[] { EWHEEL_POS.FRONT, EWHEEL_POS.REAR, EWHEEL_POS.LEFT, EWHEEL_POS.RIGHT }; 
        public static String[] WHEEL_POS_NAME_LIST = new String[] { "F", "B", "L", "R" };
        public CarRaycastPick[] mWheelPicks;

        public CarWheelCollision()
        {
            // Default picks fill every slot, so the array holds no nulls before SetupCarWheel
            // runs.
            mWheelPicks = new CarRaycastPick[WHEEL_LIST.Length];

            for (int i = 0; i < WHEEL_LIST.Length; ++i)
            {
                mWheelPicks[i] = new CarRaycastPick();
            }
        }

        public void SetupCarWheel(Transform trans)
        {
            if (null == trans)
            {
                Debug.LogError("Missing Transform in Car Wheel");
                return;
            }

            for (int i = 0; i < mWheelPicks.Length; ++i)
            {
                // Looks for children such as Controller/F under the given transform; the result is
                // passed to CarRaycastPick whether or not it was found.
                Transform t = trans.Find("Controller/" + WHEEL_POS_NAME_LIST[i]);
                mWheelPicks[i] = new CarRaycastPick(t);
            }
        }

        public bool IsVaild()
        {
            // Valid only if all four picks report valid; the first failing pick ends the check.
            for (int i = 0; i < WHEEL_LIST.Length; ++i)
            {
                if (!mWheelPicks[i].IsVaild())
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 获取目标矩阵
        /// </summary>
        /// <param name="forward">角色的默认正方向</param>
        /// <param name="right">角色的默认朝右方向</param>
        public Vector3 GetTargetRotation(Vector3 forward, Vector3 right)
        {
            // Pitch averages the front and rear picks' ground normals and roll the left and right
            // picks'. Yaw is always 0. Both are unsigned; the caller gives them their sign.
            float pitch = avePitchAngle(forward);
            float roll = aveRollAngle(right);

            return new Vector3(pitch, 0, roll);
        }

        public Vector3 GetNewTargetRotation()
        {
            CarRaycastPick frontPick = GetWheelPick(EWHEEL_POS.FRONT);
            CarRaycastPick leftPick = GetWheelPick(EWHEEL_POS.LEFT);
            CarRaycastPick backPick = GetWheelPick(EWHEEL_POS.REAR);
            CarRaycastPick rightPick = GetWheelPick(EWHEEL_POS.RIGHT);

            Vector3 forward = frontPick.mCurRaycastPick.point - backPick.mCurRaycastPick.point;
            Vector3 right = leftPick.mCurRaycastPick.point - rightPick.mCurRaycastPick.point;

            return Vector3.zero;
        }

        public float GetVerticalAngle()
        {
            CarRaycastPick frontPick = GetWheelPick(EWHEEL_POS.FRONT);
            CarRaycastPick backPick = GetWheelPick(EWHEEL_POS.REAR);

            // Angle between the front and rear ground normals, made negative when the front hit is
            // lower than the rear one: normals 10 degrees apart with the front lower give -10.
            float angle = Vector3.Angle(backPick.mCurRaycastPick.normal, frontPick.mCurRaycastPick.normal);
            if (frontPick.mCurRaycastPick.point.y < backPick.mCurRaycastPick.point.y)
            {
                angle = -angle;
            }
            return angle;
        }

        public float GetHorizontalAngle()
        {
            CarRaycastPick leftPick = GetWheelPick(EWHEEL_POS.LEFT);
            CarRaycastPick rightPick = GetWheelPick(EWHEEL_POS.RIGHT);

            // Elevation of the left-to-right hit vector above the horizontal plane: rc (1, 1, 0)
            // gives 45 degrees, and since the left hit is lower the result is -45.
            Vector3 rc = rightPick.mCurRaycastPick.point - leftPick.mCurRaycastPick.point;
            float angle = Vector3.Angle(rc, new Vector3(rc.x, 0f, rc.z));
            if (leftPick.mCurRaycastPick.point.y < rightPick.mCurRaycastPick.point.y)
            {
                angle = -angle;
            }
            return angle;
        }

        /// <summary>
        /// Returns true in every case, whatever the picks did.
        /// </summary>
        public bool BeginPick()
        {
            for (int i = 0; i < WHEEL_LIST.Length; ++i)
            {
                mWheelPicks[i].Pick();
            }

            return true;
        }

        public bool EndPick()
        {
            for (int i = 0; i < WHEEL_LIST.Length; ++i)
            {
                mWheelPicks[i].EndPick();
            }
            
            return true;
        }

        /// <summary>
        /// Looks the position up in WHEEL_LIST and returns that slot's pick, or null for a position
        /// not in the list.
        /// </summary>
        public CarRaycastPick GetWheelPick(EWHEEL_POS pos)
        {
            return GetWheelPickByIndex(GetIndex(pos));
        }

        public CarRaycastPick GetWheelPickByIndex(int index)
        {
            if (index < 0 || index >= WHEEL_LIST.Length)
            {
                return null;
            }

            return mWheelPicks[index];
        }

        private int GetIndex(EWHEEL_POS pos)
        {
            for (int i = 0; i < WHEEL_LIST.Length; ++i)
            {
                if (WHEEL_LIST[i] == pos)
                {
                    return i;
                }
            }

            // -1 for an unlisted position, which GetWheelPickByIndex turns into null.
            return -1;
        }

        private float CalculateVerticalAngle(CarRaycastPick frontLWheel, CarRaycastPick frontRWheel, CarRaycastPick rearLWheel, CarRaycastPick rearRWheel)
        {
            Vector3 l = frontLWheel.mCurRaycastPick.point - frontRWheel.mCurRaycastPick.point;
            Vector3 r = rearLWheel.mCurRaycastPick.point - rearRWheel.mCurRaycastPick.point;

            return 0;
        }

        private Vector3 GetRotationFromWheelNodes()
        {
            CarRaycastPick frontPick = GetWheelPick(EWHEEL_POS.FRONT);
            CarRaycastPick backPick = GetWheelPick(EWHEEL_POS.REAR);

            // Pitch is the angle between the front hit normal and the line from the hit point up
            // to the front wheel's transform. Its sign comes from MathfEx.Sign of the normal's dot
            // product with the rear-to-front wheel direction.
            Vector3 groundToWheel = frontPick.mTransform.position - frontPick.mCurRaycastPick.point;
            Vector3 wheelToWheel = frontPick.mTransform.position - backPick.mTransform.position;

            float pitch = Vector3.Angle(frontPick.mCurRaycastPick.normal, groundToWheel.normalized);
            float flag = MathfEx.Sign(Vector3.Dot(frontPick.mCurRaycastPick.normal,wheelToWheel.normalized)); 
            pitch *= flag;

            CarRaycastPick leftPick = GetWheelPick(EWHEEL_POS.LEFT);
            CarRaycastPick rightPick = GetWheelPick(EWHEEL_POS.RIGHT);

            // Roll repeats the same steps with the left pick, signed against the right-to-left
            // wheel direction.
            groundToWheel = leftPick.mTransform.position - leftPick.mCurRaycastPick.point;
            wheelToWheel = leftPick.mTransform.position - rightPick.mTransform.position;

            float roll = Vector3.Angle(leftPick.mCurRaycastPick.normal, groundToWheel.normalized);
            flag = MathfEx.Sign(Vector3.Dot(leftPick.mCurRaycastPick.normal, wheelToWheel.normalized));
            roll *= flag;

            return new Vector3(pitch, 0, roll);
        }

            /// <summary>
            /// Two cross products project defaultForward onto the plane of the front, then the rear,
            /// ground normal. The result is the mean of the unsigned angles to the original, so
            /// uphill and downhill give the same value.
            /// </summary>
            float avePitchAngle(Vector3 defaultForward)
            {
                CarRaycastPick frontPick = GetWheelPick(EWHEEL_POS.FRONT);
                Vector3 newNormal = frontPick.mCurRaycastPick.normal;

                // On flat ground with normal (0, 1, 0) and forward (0, 0, 1), newLeft is (1, 0, 0)
                // and newForward is (0, 0, 1), so the angle is 0.
                Vector3 newLeft = Vector3.Cross(newNormal, defaultForward);
                Vector3 newForward = Vector3.Cross(newLeft, newNormal);
                float angle1 = Vector3.Angle(newForward, defaultForward);

                CarRaycastPick backPick = GetWheelPick(EWHEEL_POS.REAR);
                newNormal = backPick.mCurRaycastPick.normal;

                newLeft = Vector3.Cross(newNormal, defaultForward);
                newForward = Vector3.Cross(newLeft, newNormal);
                float angle2 = Vector3.Angle(newForward, defaultForward);

                return (angle1 + angle2) / 2f;
            }

            /// <summary>
            /// Same projection as for pitch, using defaultRight and the left and right picks'
            /// normals. The angle is unsigned.
            /// </summary>
            float aveRollAngle(Vector3 defaultRight)
            {
                CarRaycastPick leftPick = GetWheelPick(EWHEEL_POS.LEFT);
                Vector3 newNormal = leftPick.mCurRaycastPick.normal;

                // newForward is perpendicular to both defaultRight and the normal, and crossing
                // the normal with it gives defaultRight projected onto the ground plane.
                Vector3 newForward = Vector3.Cross(defaultRight, newNormal);
                Vector3 newRight = Vector3.Cross(newNormal, newForward);
                float angle1 = Vector3.Angle(newRight, defaultRight);

				CarRaycastPick rightPick = GetWheelPick(EWHEEL_POS.RIGHT);
                newNormal = rightPick.mCurRaycastPick.normal;

                newForward = Vector3.Cross(defaultRight, newNormal);
                newRight = Vector3.Cross(newNormal, newForward);
                float angle2 = Vector3.Angle(newRight, defaultRight);

                return (angle1 + angle2) / 2f;
            }
        
    }
}
