/*
 * Checks the hinder car on the built track, which is placed at a sample with a side offset. After
 * Run it starts at that sample and moves along the samples. Stop holds it still, and Reset keeps
 * it where it is for about a second before it goes back to its start. The other cases check that
 * it wraps from the last sample to sample 0, that updates do nothing while control is off, and
 * that it stands exactly at its start both when placed and when a reset ends.
 */
using CarPhy;
using UnityEngine;
using Xunit;

public class CarHinderTests
{
    // Sample 4 of the made track is (0, 0, 10); the side offset 3 turns to x -3.
    static readonly Vector3 START = new Vector3(-3f, 0f, 10f);

    [Fact]
    public void RunFollowsTheSamplesStopHoldsResetReturnsAfterOneSecond()
    {
        TrackScene.Build();
        CarCPHinder hinder = TrackScene.CreateHinder("Hinder", 4, new Vector3(0f, 0f, 3f));
        hinder.Run();
        hinder.Update(TrackScene.FRAME_TIME);
        Assert.True(Vector3.Distance(START, hinder.RootPos) < 0.1f, hinder.RootPos.ToString());

        CarTestKit.Drive(hinder, 2f);
        Assert.True(hinder.CurrentIndex > 6);
        Assert.Equal(-3f, hinder.RootPos.x, 3);
        Assert.True(hinder.RootPos.z > 15f);

        hinder.Stop();
        Vector3 stopped = hinder.RootPos;
        CarTestKit.Drive(hinder, 1f);
        Assert.Equal(stopped, hinder.RootPos);

        hinder.Reset();
        // Waiting 0.9 s is still inside the pause after Reset. The next 0.2 s takes the total past
        // one second, so the car must then be near START again.
        CarTestKit.Drive(hinder, 0.9f);
        Assert.Equal(stopped, hinder.RootPos);
        CarTestKit.Drive(hinder, 0.2f);
        Assert.True(Vector3.Distance(START, hinder.RootPos) < 0.5f, hinder.RootPos.ToString());
    }

    [Fact]
    public void WrapsToSampleZeroAfterTheLastAndIgnoresUpdatesWithoutControl()
    {
        TrackScene.Build();
        CarCPHinder hinder = TrackScene.CreateHinder("Hinder", TrackScene.SAMPLE_COUNT - 2, Vector3.zero);
        hinder.Run();
        CarTestKit.Drive(hinder, 2f);
        Assert.InRange(hinder.CurrentIndex, 0, 3);

        Vector3 position = hinder.RootPos;
        hinder.EnableControl = false;
        CarTestKit.Drive(hinder, 1f);
        Assert.Equal(position, hinder.RootPos);
    }

    [Fact]
    public void StandsAtItsStartWhenPlacedAndWhenItsResetEnds()
    {
        TrackScene.Build();
        CarCPHinder hinder = TrackScene.CreateHinder("Hinder", 4, new Vector3(0f, 0f, 3f));
        hinder.Update(TrackScene.FRAME_TIME);
        Assert.Equal(START, hinder.RootPos);

        hinder.Run();
        CarTestKit.Drive(hinder, 2f);
        hinder.Reset();
        hinder.Update(1f);
        Assert.Equal(START, hinder.RootPos);
    }
}
