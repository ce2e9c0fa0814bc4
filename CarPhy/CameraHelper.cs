/*
 * Builds Unity layer masks from layer numbers by setting one bit per layer; the exclusive form is
 * the bitwise complement of that mask.
 */
using UnityEngine;


namespace CarPhy
{
    public class CameraHelper
    {
        public static LayerMask CreateInclusiveMask(int[] layer)
        {
            int ret = 0;
            for(int i = 0; i < layer.Length;++i)
            {
                ret |= (1 << layer[i]);
            }
            return ret;
        }
        public static LayerMask CreateExclusiveMask(int[] layer)
        {
            int ret = 0;
            for (int i = 0; i < layer.Length; ++i)
            {
                ret |= (1 << layer[i]);
            }
            // Layers {8, 9} give 0x300 for the inclusive mask; here every other layer is set
            // instead.
            return ~ret;
        }
    }
}
