/*
 * Checks track data built by Samples, which gives each sample an mTime equal to its index and
 * places samples 2.9 apart along z. AISampleList queries must wrap past the end and stop at a
 * length limit. BezierDataList must split samples into four-point segments chained end to start.
 */
using System.Collections.Generic;
using System.Linq;
using CarPhy;
using UnityEngine;
using Xunit;

public class TrackDataTests
{
    static List<AISampleInfo> Samples(int count)
    {
        List<AISampleInfo> list = new List<AISampleInfo>();
        for (int i = 0; i < count; i++)
        {
            AISampleInfo sample = new AISampleInfo();
            sample.mTime = i;
            sample.mPosition = new Vector3(0f, 0f, i * 2.9f);
            list.Add(sample);
        }
        return list;
    }

    [Fact]
    public void SampleQueriesWrapAndStopAtMaxLength()
    {
        AISampleList samples = AISampleList.Instance();
        samples.Clear();
        Assert.False(samples.IsLoadSample);
        samples.LoadSample(Samples(5).ToArray());

        // GetNextPoint wraps, so starting at 3 over five samples gives 3, 4, 0, 1. A start of -1
        // begins at 0. A count of 0 gives null, and -1 gives an empty result.
        Assert.Equal(new[] { 3f, 4f, 0f, 1f }, samples.GetNextPoint(3, 4).Select(s => s.mTime));
        Assert.Equal(new[] { 0f, 1f }, samples.GetNextPoint(-1, 2).Select(s => s.mTime));
        Assert.Null(samples.GetNextPoint(2, 0));
        Assert.Empty(samples.GetNextPoint(2, -1));
        // Steps of 2.9 count as 2 each: 2, 4, then 6 passes 5.
        Assert.Equal(new[] { 0f, 1f, 2f }, samples.GetNextPoint(0, 5, 5).Select(s => s.mTime));

        Assert.Equal(2f, samples.GetPoint(7).mTime);
        Assert.Null(samples.GetPoint(-1));
        // Changing the returned sample must leave the stored one at 1, and index 7 wraps to sample
        // 2.
        samples.GetPoint(1).mTime = 99f;
        Assert.Equal(1f, samples.GetPoint(1).mTime);
    }

    [Fact]
    public void BezierSegmentsChainThroughTheirLastSample()
    {
        List<AISampleInfo> samples = Samples(7);
        List<BezierData> segments = new BezierDataList(samples).mBezierDataList;

        // Seven samples make two segments. The first repeats sample 0, and the second starts on
        // sample 2, which is the last point of the first.
        Assert.Equal(2, segments.Count);
        Assert.Equal(new[] { samples[0], samples[0], samples[1], samples[2] }, segments[0].mControlPoints);
        Assert.Equal(new[] { samples[2], samples[3], samples[4], samples[5] }, segments[1].mControlPoints);
        Assert.Empty(new BezierDataList(null).mBezierDataList);
    }
}
