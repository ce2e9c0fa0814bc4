/*
 * Steps a car in fixed frames; the 1e-4 slack stops float drift from adding a frame.
 */
using CarPhy;

/// <summary>Drives cars frame by frame.</summary>
static class CarTestKit
{
    public static void Drive(AIBase car, float seconds)
    {
        for (float t = 0f; t < seconds - 1e-4f; t += TrackScene.FRAME_TIME)
        {
            car.Update(TrackScene.FRAME_TIME);
        }
    }
}
