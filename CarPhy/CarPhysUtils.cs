/*
 * Raycast helpers and data holders for the car code. CarRaycastPick casts from 5 units above a
 * transform, first along its down direction and then along its up direction, against a single
 * layer. On a miss it falls back to the hit saved by EndPick. KeyState holds last frame's key
 * flags and smoothed steering axes, and AISampleInfo is one timed pose on the recorded path.
 */
using UnityEngine;

namespace CarPhy {
    public class CarRaycastPick
    {
        /// <summary>
        /// Bit mask 524288, which limits the raycasts to layer 19 only.
        /// </summary>
        public static readonly int PICK_LAYER = 1 << 19;

        /// <summary>
        /// With the start raised 5 units, an upright transform's down ray reaches 5 units below it.
        /// </summary>
        public static readonly float CAR_RAY_MAX_DISTANCE = 10f;

        public Transform mTransform = null; // model 人物跟随节点

        public RaycastHit mCurRaycastPick; // 射线碰撞点

        public RaycastHit mLastRaycastPick;

        public CarRaycastPick()
        {
            mTransform = null;
        }

        public CarRaycastPick(Transform trans)
        {
            mTransform = trans;
        }

        /// <summary>
        /// Pick needs a transform; without one it throws.
        /// </summary>
        public bool IsVaild()
        {
            if (mTransform == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A default RaycastHit has no transform, so this is false until a cast or its fallback has
        /// hit something.
        /// </summary>
        public bool IsCurPick()
        {
            if (mCurRaycastPick.transform == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Down ray first, then an up ray from the same raised start, then last frame's hit. The up
        /// ray only finds surfaces more than 5 units above the transform.
        /// </summary>
        public void Pick()
        {
            Vector3 worldDirt = mTransform.TransformDirection(UnityEngine.Vector3.down);
            Vector3 worldPosition = mTransform.position;
            worldPosition.y += 5.0f;
            
            if (!Physics.Raycast(worldPosition, worldDirt, out mCurRaycastPick, CAR_RAY_MAX_DISTANCE, PICK_LAYER))
            {
                Vector3 worldDirt2 = mTransform.TransformDirection(UnityEngine.Vector3.up);

                if (!Physics.Raycast(worldPosition, worldDirt2, out mCurRaycastPick, CAR_RAY_MAX_DISTANCE, PICK_LAYER))
                {
                    mCurRaycastPick = mLastRaycastPick;
                    return;
                }
                else
                {
                    Debug.Log("RePick" + mTransform.name);
                }
            }
        }

        /// <summary>
        /// Must follow Pick for the fallback to work; until it is called, the fallback is an empty
        /// hit.
        /// </summary>
        public void EndPick()
        {
            mLastRaycastPick = mCurRaycastPick;
        }
    }

    public struct KeyState
    {
        public bool LastUpKeyDown
        {
            get;
            set;
        }

        public bool LastDownKeyDown
        {
            get;
            set;
        }

        public bool LastLeftKeyDown
        {
            get;
            set;
        }

        public bool LastRightKeyDown
        {
            get;
            set;
        }

        public float Horizontal
        {
            get;
            set;
        }

        public float HorizontalKeyDown
        {
            get;
            set;
        }

        public float HorizontalDrawboard
        {
            get;
            set;
        }

        public float Vertical
        {
            get;
            set;
        }

        /// <summary>
        /// Copies only the four key flags; CarCPPlayer.CheckInput sets the float axes.
        /// </summary>
        public void CopyController(CarController cc)
        {
            LastDownKeyDown = cc.IsDownKeyDown;
            LastUpKeyDown = cc.IsUpKeyDown;
            LastLeftKeyDown = cc.IsLeftKeyDown;
            LastRightKeyDown = cc.IsRightKeyDown;
        }
    }

    public class AISampleInfo
    {
        /// <summary>
        /// Path time of this pose; CarCPPlayer's bracket search requires these times to rise along
        /// the list.
        /// </summary>
        public float mTime = 0;

        public Vector3 mPosition = UnityEngine.Vector3.zero;

        public Quaternion mRotation = UnityEngine.Quaternion.identity;
        
        public AISampleInfo()
        {

        }
        
        public AISampleInfo(AISampleInfo other)
        {
            mTime = other.mTime;
            mPosition = other.mPosition;
            mRotation = other.mRotation;
        }

        /// <summary>
        /// Gives the same result as the copy constructor; every field is a value type, so the copy
        /// shares nothing.
        /// </summary>
        public AISampleInfo Clone()
        {
            AISampleInfo temp = new AISampleInfo();
            temp.mTime = mTime;
            temp.mPosition = mPosition;
            temp.mRotation = mRotation;
            return temp;
        }
    }
}
