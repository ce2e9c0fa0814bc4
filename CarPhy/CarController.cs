/*
 * Holds one frame of driving input and turns it into forward and steering values. The static
 * mGravity switch, shared by every instance, chooses between the analog Horizontal and Vertical
 * axes and the four key flags.
 */
using UnityEngine;

namespace CarPhy
{
    public struct CarController
    {
        public bool IsUpKeyDown
        {
            get;
            set;
        }

        public bool IsDownKeyDown
        {
            get;
            set;
        }

        public bool IsLeftKeyDown
        {
            get;
            set;
        }

        public bool IsRightKeyDown
        {
            get;
            set;
        }

        public float Horizontal
        {
            get;
            set;
        }

        public float Vertical
        {
            get;
            set;
        }

        public bool IsAutoDrive
        {
            get;
            set;
        }

        public float Forward
        {
            get
            {
                if (mGravity)
                {
                    return Vertical;
                }
                // Keys give full throttle forward and half throttle backward; with both held, up
                // wins and the result is 1.
                if (IsUpKeyDown)
                {
                    return 1.0f;
                }
                if (IsDownKeyDown)
                {
                    return -0.5f;
                }

                return 0.0f;
            }
        }

        public float Rotate
        {
            get
            {
                if (mGravity)
                {
                    return Horizontal;
                }

                // Keys steer by the static rotate amount, 1.2 by default; with both held, left
                // wins and the result is -1.2.
                if (IsLeftKeyDown)
                {
                    return -rotate;
                }

                if (IsRightKeyDown)
                {
                    return rotate;
                }

                return 0;
            }
        }

        public static float rotate = 1.2f;
        public static float forward = 1f;

        public static bool mGravity = false;
    }
}
