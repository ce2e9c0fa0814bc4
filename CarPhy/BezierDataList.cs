/*
 * Cuts a sample list into consecutive groups of three and turns each group into one BezierData,
 * using the previous group's last sample as the start point, so neighbouring curves share an
 * endpoint.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CarPhy
{
    public class BezierDataList
    {
        private const int READ_BEZIER_COUNT = 3;
        public List<BezierData> mBezierDataList = new List<BezierData>();

        public BezierDataList()
        {
        }

        public BezierDataList(List<AISampleInfo> aiInfo)
        {
            SetupList(aiInfo);
        }

        private void SetupList(List<AISampleInfo> aiInfo)
        {
            if (null == aiInfo)
            {
                return;
            }

            int totalLen = aiInfo.Count;
            // Integer division drops any leftover samples: seven samples give two curves and
            // sample 6 is unused.
            int totalBeziner = totalLen / READ_BEZIER_COUNT;

            AISampleInfo lastSampleInfo = aiInfo[0];

            for (int i = 0; i < totalBeziner; ++i)
            {
                int start = i * READ_BEZIER_COUNT;
                mBezierDataList.Add(new BezierData(lastSampleInfo, aiInfo[start], aiInfo[start + 1], aiInfo[start + 2]));
                lastSampleInfo = aiInfo[start + 2];
            }
        }
    }
}
