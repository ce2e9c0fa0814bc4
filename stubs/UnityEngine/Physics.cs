// Stand-in for the Unity engine (not rebuilt here): ray tests against the scene's box colliders.
using System;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest hit within maxDistance on a BoxCollider whose layer is in layerMask. As in
        /// Unity, a box the ray starts inside is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool hit = false;
            direction = direction.normalized;
            foreach (GameObject go in GameObject.sScene)
            {
                if (((1 << go.layer) & layerMask) == 0)
                {
                    continue;
                }
                // Only BoxCollider components are tested here; Unity's Raycast tests every type of
                // collider.
                foreach (Component component in go.Components)
                {
                    BoxCollider box = component as BoxCollider;
                    float distance;
                    Vector3 normal;
                    if (box != null && HitBox(box, origin, direction, out distance, out normal)
                        && distance <= maxDistance && (!hit || distance < hitInfo.distance))
                    {
                        hit = true;
                        hitInfo.distance = distance;
                        hitInfo.point = origin + direction * distance;
                        hitInfo.normal = normal;
                        // Unity gives the transform of the collider's attached Rigidbody when it
                        // has one; this stub always gives the box's own transform.
                        hitInfo.transform = box.transform;
                    }
                }
            }
            return hit;
        }

        static bool HitBox(BoxCollider box, Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            Quaternion rotation = box.transform.rotation;
            Quaternion toLocal = Quaternion.Inverse(rotation);
            Vector3 o = toLocal * (origin - (box.transform.position + rotation * box.center));
            Vector3 d = toLocal * direction;
            float[] oa = { o.x, o.y, o.z };
            float[] da = { d.x, d.y, d.z };
            float[] half = { box.size.x / 2f, box.size.y / 2f, box.size.z / 2f };

            distance = 0f;
            normal = Vector3.zero;
            bool inside = true;
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                inside &= Math.Abs(oa[i]) <= half[i];
                if (Math.Abs(da[i]) < 1e-9f)
                {
                    if (Math.Abs(oa[i]) > half[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-half[i] - oa[i]) / da[i];
                float t2 = (half[i] - oa[i]) / da[i];
                if (Math.Min(t1, t2) > near)
                {
                    near = Math.Min(t1, t2);
                    axis = i;
                }
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (inside || axis < 0 || near > far || near < 0f)
            {
                return false;
            }
            float[] n = new float[3];
            n[axis] = da[axis] > 0f ? -1f : 1f;
            normal = rotation * new Vector3(n[0], n[1], n[2]);
            distance = near;
            return true;
        }
    }
}
