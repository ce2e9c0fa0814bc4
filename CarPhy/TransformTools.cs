/*
 * Builds a rotation that keeps the given up exactly and levels the forward into the plane
 * perpendicular to it.
 */
using UnityEngine;

namespace CarPhy
{
    public class TransformTools
    {
        public static Quaternion GetRotation(Vector3 fwd, Vector3 up, Vector3 right)
        {
            // right only guards against a zero input; the frame is rebuilt from up and fwd.
            if (Vector3.zero == fwd || Vector3.zero == up || Vector3.zero == right)
            {
                return Quaternion.identity;
            }

            Vector3 realRight = Vector3.Cross(up, fwd);

            Vector3 realFwd = Vector3.Cross(realRight, up);
            return Quaternion.LookRotation(realFwd, up);
        }
    }
}
