using UnityEngine;

namespace CarPhy
{
    /// <summary>
    /// One cubic Bezier segment of the track: its four control points, in order.
    /// </summary>
    public class BezierData
    {
        public AISampleInfo[] mControlPoints;

        public BezierData(AISampleInfo p0, AISampleInfo p1, AISampleInfo p2, AISampleInfo p3)
        {
            mControlPoints = new AISampleInfo[] { p0, p1, p2, p3 };
        }
    }
}
