/*
 * Exercises the player car on the built track. The constructor builds a fresh scene and one car
 * whose events are recorded in mNotify, and each test drives it in fixed frames through
 * CarTestKit. Twin builds an identical second car, so a test can compare a car it disturbs with
 * one it leaves alone. The cases cover following the lead-in and the samples and wrapping,
 * steering, boosts, slow-down and lost control, collisions, ground notices, tilt, wheel picks,
 * pause and placement.
 */
using System.Linq;
using CarPhy;
using UnityEngine;
using Xunit;

public class CarPlayerTests
{
    /// <summary>
    /// Path from the car object down to the body transform. The slope test reads the body's tilt
    /// from it, and it is also passed to SetupCarWheel.
    /// </summary>
    const string CAR_NODE = "Scene Root/ROOT/carbone/MODE/carmode/carbody/car";
    readonly NotifyLog mNotify = new NotifyLog(false);
    readonly GameObject mRoot;
    readonly CarCPPlayer mCar;

    public CarPlayerTests()
    {
        TrackScene.Build();
        mRoot = TrackScene.CreateCarObject("Player");
        mCar = TrackScene.CreatePlayer(mRoot, mNotify);
    }

    CarCPPlayer Twin(string name)
    {
        return TrackScene.CreatePlayer(TrackScene.CreateCarObject(name), new NotifyLog(false));
    }

    /// <summary>
    /// Each call installs a new controller, so keys set by an earlier Steer call are not kept.
    /// </summary>
    static void Steer(CarCPPlayer car, bool left, bool right)
    {
        CarController controller = new CarController();
        controller.IsLeftKeyDown = left;
        controller.IsRightKeyDown = right;
        car.SetController(controller);
    }

    /// <summary>
    /// DeltaAngle maps eulerAngles.y from 0..360 into -180..180, so a heading of 350 reads as -10.
    /// </summary>
    static float Heading(GameObject root)
    {
        return Mathf.DeltaAngle(0f, root.transform.eulerAngles.y);
    }

    [Fact]
    public void FollowsLeadInThenSamplesOnTheGroundAndWraps()
    {
        // The ground is raised by 1.5 so the test can check that the car's height follows the
        // ground.
        TrackScene.Ground.transform.position += new Vector3(0f, 1.5f, 0f);

        CarTestKit.Drive(mCar, 0.5f);
        // After half a second the index is still -1 and z lies between -9.9 and 0, which means the
        // car is still on the lead-in before sample 0.
        Assert.Equal(-1, mCar.CurrentIndex);
        Assert.InRange(mCar.RootPos.z, -9.9f, 0f);
        Assert.Equal(1.5f, mCar.RootPos.y, 3);

        CarTestKit.Drive(mCar, 3f);
        int index = mCar.CurrentIndex;
        float z = mCar.RootPos.z;
        Assert.InRange(index, 1, TrackScene.SAMPLE_COUNT - 2);
        CarTestKit.Drive(mCar, 1f);
        Assert.True(mCar.CurrentIndex > index);
        Assert.True(mCar.RootPos.z > z + 5f);

        int last = mCar.CurrentIndex;
        bool wrapped = false;
        // The loop steps one frame at a time so the drop in CurrentIndex is seen on the frame it
        // happens. The cap of 600 frames ends the loop if the car never wraps.
        for (int frame = 0; frame < 600 && !wrapped; frame++)
        {
            mCar.Update(TrackScene.FRAME_TIME);
            wrapped = mCar.CurrentIndex < last;
            last = mCar.CurrentIndex;
        }
        Assert.True(wrapped);
        Assert.InRange(last, 0, 1);
    }

    [Fact]
    public void SteeringKeysTurnTheHeadingOffTheTrack()
    {
        CarTestKit.Drive(mCar, 2.5f);
        Assert.Equal(0f, Heading(mRoot), 1);

        Steer(mCar, false, true);
        CarTestKit.Drive(mCar, 1f);
        float right = Heading(mRoot);
        Assert.True(right > 10f, "right " + right);

        Steer(mCar, true, false);
        CarTestKit.Drive(mCar, 2f);
        Assert.True(Heading(mRoot) < right - 10f);
        // The root's heading has moved away from 0, but Current_Rotate must still read 0 degrees.
        Assert.Equal(0f, mCar.Current_Rotate.eulerAngles.y, 3);
    }

    /// <summary>
    /// Each row gives a boost type, the multiplier set for it, and the duration GetSpeedUpTime must
    /// then report. The same 0.2 gives 5.4 s for SpeedUp but only 0.6 s for SmallJet.
    /// </summary>
    [Theory]
    [InlineData(ESPEEDUP_TYPE.SpeedUp, 0.2f, 5.4f)]
    [InlineData(ESPEEDUP_TYPE.SmallJet, 0.2f, 0.6f)]
    [InlineData(ESPEEDUP_TYPE.SceneSpeedUp, 0.5f, 3f)]
    public void BoostsLastAsSetThenEnd(ESPEEDUP_TYPE type, float mul, float seconds)
    {
        mCar.SetSpeedupMul(type, mul);
        Assert.Equal(seconds, mCar.GetSpeedUpTime(type), 4);
        CarTestKit.Drive(mCar, 3f);

        if (type == ESPEEDUP_TYPE.SpeedUp) mCar.SpeedUp();
        if (type == ESPEEDUP_TYPE.SmallJet) mCar.SmallJet();
        if (type == ESPEEDUP_TYPE.SceneSpeedUp) mCar.SceneSpeedUp();
        Assert.Contains("SpeedUp " + type, mNotify.mEvents);

        // Stopping 0.1 s before the duration ends, the boost must still be on, with SPEED_UP above
        // 1 and at most 1 + MAX_SPEED_UP. After 0.2 s more, all flags must be off.
        CarTestKit.Drive(mCar, seconds - 0.1f);
        Assert.True(mCar.IsSpeedUp || mCar.IsSmallJet || mCar.IsSceneSpeedUp);
        Assert.True(mCar.SPEED_UP > 1f);
        Assert.True(mCar.SPEED_UP <= 1f + mCar.MAX_SPEED_UP);

        CarTestKit.Drive(mCar, 0.2f);
        Assert.False(mCar.IsSpeedUp || mCar.IsSmallJet || mCar.IsSceneSpeedUp);
        Assert.True(mCar.SPEED_UP <= 1f);
    }

    [Fact]
    public void FreezeSlowDownAndLostControlRules()
    {
        CarTestKit.Drive(mCar, 3f);
        mCar.SpeedUp();
        mCar.SmallJet();
        mCar.SceneSpeedUp();
        mCar.Freeze();
        Assert.False(mCar.IsSpeedUp || mCar.IsSmallJet || mCar.IsSceneSpeedUp);

        float speed = mCar.SPEED_UP;
        float step = mCar.TotalDeltaTime;
        // SlowDown(0.5) must halve both values. For example, a SPEED_UP of 1.2 must become 0.6.
        mCar.SlowDown(0.5f);
        Assert.Equal(speed / 2f, mCar.SPEED_UP, 5);
        Assert.Equal(step / 2f, mCar.TotalDeltaTime, 5);

        mNotify.mEvents.Clear();
        // With LostControl set, SpeedUp must neither start nor post anything, while SmallJet still
        // starts. Because the log was cleared just before, its event is the only one.
        mCar.LostControl = true;
        mCar.SpeedUp();
        Assert.False(mCar.IsSpeedUp);
        mCar.SmallJet();
        Assert.True(mCar.IsSmallJet);
        Assert.Equal(new[] { "SpeedUp SmallJet" }, mNotify.mEvents);

        // A lost car stands still until a car-to-car collision hands control back.
        mCar.Update(TrackScene.FRAME_TIME);
        Assert.Equal(0f, mCar.SPEED_UP);
        Assert.Equal(0f, mCar.TotalDeltaTime);
        mCar.OnCollisionEnter(new PhsCollisionInput());
        mCar.Update(TrackScene.FRAME_TIME);
        Assert.False(mCar.LostControl);
        Assert.True(mCar.SPEED_UP > 0f);
    }

    [Fact]
    public void WallContactIsReportedAndPushesSideways()
    {
        // Both cars drive the same path and steer right together. Only mCar then gets the wall
        // hit. The Curb object is left on its default layer, and it must raise no Collider event.
        CarCPPlayer twin = Twin("Twin");
        CarTestKit.Drive(mCar, 2.5f);
        CarTestKit.Drive(twin, 2.5f);
        Steer(mCar, false, true);
        Steer(twin, false, true);
        CarTestKit.Drive(mCar, 0.5f);
        CarTestKit.Drive(twin, 0.5f);

        GameObject wall = new GameObject("Wall");
        wall.layer = TrackScene.WALL_LAYER;
        mCar.OnCollisionEnter(new Collision(wall));
        mCar.OnCollisionEnter(new Collision(new GameObject("Curb")));
        CarTestKit.Drive(mCar, 0.3f);
        CarTestKit.Drive(twin, 0.3f);

        Assert.Equal(new[] { "Collider Wall" }, mNotify.mEvents.Where(e => e.StartsWith("Collider")));
        // After the wall hit, mCar must end up more than 0.5 lower in x than the twin, and slower
        // than it.
        Assert.True(twin.RootPos.x - mCar.RootPos.x > 0.5f, mCar.RootPos + " " + twin.RootPos);
        Assert.True(mCar.SPEED_UP < twin.SPEED_UP);
    }

    [Fact]
    public void CarFromBehindPushesOnAndCarAheadSlows()
    {
        CarCPPlayer twin = Twin("Twin");
        CarTestKit.Drive(mCar, 3f);
        CarTestKit.Drive(twin, 3f);

        // The other car is placed 3 units behind with a boost of 1.5. Within a second it must
        // carry mCar more than 1 unit ahead of the untouched twin.
        PhsCollisionInput behind = new PhsCollisionInput();
        behind.mOtherPos = mCar.RootPos - new Vector3(0f, 0f, 3f);
        behind.mSpeedUp = 1.5f;
        behind.mTargetDeltaTime = TrackScene.FRAME_TIME;
        behind.mOtherPlayerID = 7;
        mCar.OnCollisionEnter(behind);
        CarTestKit.Drive(mCar, 1f);
        CarTestKit.Drive(twin, 1f);
        Assert.True(mCar.RootPos.z > twin.RootPos.z + 1f, mCar.RootPos + " " + twin.RootPos);

        // Only the first input from a player is kept: the car ahead is dropped for player 7.
        PhsCollisionInput ahead = new PhsCollisionInput();
        ahead.mOtherPos = mCar.RootPos + new Vector3(0f, 0f, 3f);
        ahead.mOtherPlayerID = 7;
        mCar.OnCollisionEnter(behind);
        mCar.OnCollisionEnter(ahead);
        mCar.Update(TrackScene.FRAME_TIME);
        Assert.True(mCar.SPEED_UP >= 1f);

        // When the car ahead comes under a new player ID it is kept, and it must cut SPEED_UP
        // below 0.9.
        ahead.mOtherPlayerID = 8;
        mCar.OnCollisionEnter(ahead);
        mCar.Update(TrackScene.FRAME_TIME);
        Assert.True(mCar.SPEED_UP < 0.9f);
    }

    [Fact]
    public void GroundTagIsNotifiedOnChangeOnly()
    {
        // The box spans z 25 to 35 with its top at y 0.2. Six seconds of driving must produce
        // Road, Bridge and Road exactly once each, so staying on the same tag posts nothing.
        GameObject bridge = TrackScene.Box("Bridge", TrackScene.GROUND_LAYER, new Vector3(0f, -0.3f, 30f), new Vector3(60f, 1f, 10f));
        bridge.tag = "Bridge";
        CarTestKit.Drive(mCar, 6f);

        Assert.Equal(new[] { "Tag Road", "Tag Bridge", "Tag Road" }, mNotify.mEvents.Where(e => e.StartsWith("Tag")));
    }

    [Fact]
    public void BlueGroundDriftsAndWeatherChangeIsNotified()
    {
        // Over 11 s, drift must start once, State None must follow twice, and the weather must
        // post blue and then clear.
        CarTestKit.Drive(mCar, 11f);

        Assert.Equal(new[] { "State Drift", "State None", "State None" }, mNotify.mEvents.Where(e => e.StartsWith("State")));
        Assert.Equal(new[] { "Weather " + Color.blue, "Weather " + Color.clear }, mNotify.mEvents.Where(e => e.StartsWith("Weather")));
        Assert.Equal(EDRIFT_STATE.None, mCar.CURRENT_DRIFT_STATE);
    }

    [Fact]
    public void SlowCarOnBlueGroundDriftsOnlyOnceItSpeedsUp()
    {
        // Each frame that SPEED_UP goes above 0.7, it is cut to 90%. This keeps the car slow until
        // it reaches z 61, or for at most 12 s. No drift may be posted by then, yet half a second
        // without the cuts must bring one.
        for (float t = 0f; t < 12f && mCar.RootPos.z < 61f; t += TrackScene.FRAME_TIME)
        {
            mCar.Update(TrackScene.FRAME_TIME);
            if (mCar.SPEED_UP > 0.7f)
            {
                mCar.SlowDown(0.9f);
            }
        }

        Assert.True(mCar.RootPos.z >= 61f);
        Assert.DoesNotContain("State Drift", mNotify.mEvents);
        CarTestKit.Drive(mCar, 0.5f);
        Assert.Contains("State Drift", mNotify.mEvents);
    }

    [Fact]
    public void SlopeTiltsTheCarBody()
    {
        Transform body = mRoot.transform.Find(CAR_NODE);
        CarTestKit.Drive(mCar, 2f);
        Assert.Equal(0f, Mathf.DeltaAngle(0f, body.localEulerAngles.x), 2);

        // Pitching the ground by -3 degrees must tilt the body's local x by more than 1 degree
        // within a second.
        TrackScene.Ground.transform.rotation = Quaternion.Euler(-3f, 0f, 0f);
        CarTestKit.Drive(mCar, 1f);
        Assert.True(Mathf.Abs(Mathf.DeltaAngle(0f, body.localEulerAngles.x)) > 1f, body.localEulerAngles.ToString());
    }

    [Fact]
    public void WheelPicksAverageTiltAndReadTheSideSlope()
    {
        // Builds a Wheels root with a Controller child, which holds wheels F, B, L and R at the
        // given local places. This rig is what SetupCarWheel is given.
        GameObject wheels = new GameObject("Wheels");
        Transform controller = new GameObject("Controller").transform;
        controller.parent = wheels.transform;
        string[] names = { "F", "B", "L", "R" };
        Vector3[] places = { new Vector3(-20f, 0f, 20f), Vector3.zero, new Vector3(20f, 0f, 20f), new Vector3(0f, 0f, 5f) };
        for (int i = 0; i < names.Length; i++)
        {
            Transform wheel = new GameObject(names[i]).transform;
            wheel.parent = controller;
            wheel.localPosition = places[i];
        }
        TrackScene.Box("PitchSlope", TrackScene.GROUND_LAYER, new Vector3(-20f, 0.5f, 20f), new Vector3(6f, 1f, 6f))
            .transform.rotation = Quaternion.Euler(10f, 0f, 0f);
        TrackScene.Box("RollSlope", TrackScene.GROUND_LAYER, new Vector3(20f, 0.5f, 20f), new Vector3(6f, 1f, 6f))
            .transform.rotation = Quaternion.Euler(0f, 0f, 10f);

        // Front and left stand on 10 degree slopes, rear and right on flat ground.
        CarWheelCollision picks = new CarWheelCollision();
        picks.SetupCarWheel(wheels.transform);
        picks.BeginPick();
        Vector3 tilt = picks.GetTargetRotation(Vector3.forward, Vector3.right);
        // The pitch is 10 degrees at the front and 0 at the rear, giving (10 + 0) / 2 = 5 about x.
        // The same averaging of the left and right wheels gives 5 about z.
        Assert.Equal(5f, tilt.x, 2);
        Assert.Equal(5f, tilt.z, 2);

        // Away from the origin, on ground rolled 10 degrees so the left side is lower.
        TrackScene.Ground.transform.rotation = Quaternion.Euler(0f, 0f, 10f);
        mRoot.transform.position = new Vector3(0f, 0f, 30f);
        picks.SetupCarWheel(mRoot.transform.Find(CAR_NODE));
        picks.BeginPick();
        // The side slope must come back as the full roll, signed -10.
        Assert.Equal(-10f, picks.GetHorizontalAngle(), 2);
    }

    [Fact]
    public void PauseFreezesAndInitPosEasesToTheStart()
    {
        CarTestKit.Drive(mCar, 2f);
        Vector3 position = mCar.RootPos;
        // With a timeScale of 0.5 the car must not move at all, rather than moving at half speed.
        Time.timeScale = 0.5f;
        CarTestKit.Drive(mCar, 1f);
        Assert.Equal(position, mCar.RootPos);

        Time.timeScale = 1f;
        // With InitPos on and control off, three seconds must move the car more than 5 back toward
        // the start, but no further back than z -10.
        mCar.InitPos = true;
        mCar.EnableControl = false;
        CarTestKit.Drive(mCar, 3f);
        Assert.True(mCar.RootPos.z < position.z - 5f);
        Assert.True(mCar.RootPos.z > -10f);
    }

    [Fact]
    public void ResetPositionMovesTheCarThere()
    {
        CarTestKit.Drive(mCar, 2f);
        Vector3 target = new Vector3(5f, 0f, 20f);
        mCar.ResetPosition(target);
        Assert.Equal(target, mCar.RootPos);
    }
}
