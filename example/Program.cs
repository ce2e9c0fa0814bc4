/*
 * Runs two demos on the UnityEngine classes and prints what happens. RunCars builds a straight
 * track sampled along z, with a player car and a hinder car. It steps both cars for 300 frames at
 * 30 per second, steering right for one second, and prints their state every half second. RunMenu
 * builds the menu pages and the top bar, clicks the bar's buttons one by one and prints what the
 * bar shows after each click. TrackScene and MenuScene hold the scene setup, and NotifyLog records
 * the car library's callbacks.
 */
using System;
using System.Collections.Generic;
using CarPhy;
using UnityEngine;

/// <summary>
/// Does the engine's and the caller's part for the car library: a small scene on the engine
/// stand-in, a made track, a player car and a hinder car driven frame by frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        RunCars();
        RunMenu();
    }

    static void RunMenu()
    {
        Console.WriteLine("== menu top bar");
        GarageManager.Instance().UnlockCar(EItemID.Item_Car1);
        CareerManager.Instance().FinishCareer();
        UipTopBar bar = MenuScene.Build();
        // Shows reads back the labels drawn at each control, so frames have to run after every
        // action before it prints.
        MenuScene.Frames(20);
        Console.WriteLine("shown:        " + MenuScene.Shows(bar));

        // Button 0 is a left press, placed at the centre of the Settings button's rect.
        MenuScene.Click(bar.mSettingBtn, 0);
        MenuScene.Frames(20);
        Console.WriteLine("Settings:     " + MenuScene.Shows(bar));

        MenuScene.Click(bar.mGoBackBtn, 0);
        MenuScene.Frames(20);
        Console.WriteLine("Back:         " + MenuScene.Shows(bar));

        MenuScene.Click(bar.mAddMoneyBtn, 0);
        MenuScene.Frames(20);
        Console.WriteLine("Add money:    " + MenuScene.Shows(bar) + " (the billing stand-in answers unpaid)");

        // QuitCount is read before and after the click, so the printed figure counts only the quit
        // requests that Exit made.
        int quits = Application.QuitCount;
        MenuScene.Click(bar.mExitBtn, 0);
        Console.WriteLine("Exit:         application quit requested " + (Application.QuitCount - quits) + " time(s)");
    }

    static void RunCars()
    {
        Console.WriteLine("== car physics");
        TrackScene.Build();
        GameObject playerObject = TrackScene.CreateCarObject("Player");
        // With print true, every notification from the player car is written out as it arrives.
        CarCPPlayer player = TrackScene.CreatePlayer(playerObject, new NotifyLog(true));
        // The offset turns with the sample's rotation by -90 degrees about Y, so z is the side.
        CarCPHinder hinder = TrackScene.CreateHinder("Hinder", 4, new Vector3(0f, 0f, 3f));
        hinder.Run();

        CarController controller = new CarController();
        // 300 frames of FRAME_TIME, 1/30 s each, make 10 s of driving.
        for (int frame = 1; frame <= 10 * 30; frame++)
        {
            // The right key is held for frames 60 to 89, which is 30 frames: one second of
            // steering starting at t 2.0 s.
            controller.IsRightKeyDown = frame >= 60 && frame < 90;
            // The same controller object is handed over every frame, after its key state is set
            // for that frame.
            player.SetController(controller);
            // Frame 100 is t 3.33 s.
            if (frame == 100)
            {
                Console.WriteLine("-- SpeedUp");
                player.SpeedUp();
            }
            if (frame == 120)
            {
                Console.WriteLine("-- wall contact");
                // The contact at frame 120 (t 4.0 s) is reported by hand. The wall has only its
                // layer set, with no collider and no position.
                GameObject wall = new GameObject("Wall");
                wall.layer = TrackScene.WALL_LAYER;
                player.OnCollisionEnter(new Collision(wall));
            }
            // Player first, then hinder, each with the fixed 1/30 s step.
            player.Update(TrackScene.FRAME_TIME);
            hinder.Update(TrackScene.FRAME_TIME);
            // One line every 15 frames gives 20 lines, at t 0.5, 1.0, up to 10.0.
            if (frame % 15 == 0)
            {
                // Heading is DeltaAngle from 0 to the yaw, so it prints in -180..180 rather than
                // the 0..360 that eulerAngles gives.
                Console.WriteLine("t {0:F1}s player {1} index {2} heading {3:F1} speed {4:F2} | hinder {5} index {6}",
                    frame * TrackScene.FRAME_TIME, player.RootPos, player.CurrentIndex,
                    Mathf.DeltaAngle(0f, playerObject.transform.eulerAngles.y), player.SPEED_UP, hinder.RootPos, hinder.CurrentIndex);
            }
        }
    }

}

/// <summary>Keeps each notification of the car library, and prints it when asked.</summary>
public class NotifyLog : ICarPhyNotify
{
    /// <summary>
    /// Every event is kept in arrival order, whether or not it is printed.
    /// </summary>
    public readonly List<string> mEvents = new List<string>();
    readonly bool mPrint;

    public NotifyLog(bool print)
    {
        mPrint = print;
    }

    void Add(string text)
    {
        mEvents.Add(text);
        if (mPrint)
        {
            Console.WriteLine("notify: " + text);
        }
    }

    public void NotifyCollision() { Add("Collision"); }
    public void NotifyCarState(ECAR_STATE state) { Add("State " + state); }
    public void NotifyCurrentGroundTag(string tag) { Add("Tag " + tag); }
    /// <summary>
    /// The collision must carry a GameObject, or reading its name throws.
    /// </summary>
    public void NotifyCarCollider(Collision onePoint) { Add("Collider " + onePoint.gameObject.name); }
    public void NotifyCarSpeedUpType(ESPEEDUP_TYPE type) { Add("SpeedUp " + type); }
    public void NotifyChangeWeather(Color color) { Add("Weather " + color); }
}

/// <summary>
/// The scene the car library runs on: ground, a drift strip, the made track and the cars.
/// </summary>
public static class TrackScene
{
    /// <summary>
    /// One step of 1/30 s, about 0.0333 s, used both by the loop and by each car's DeltaTime.
    /// </summary>
    public const float FRAME_TIME = 1f / 30f;
    /// <summary>
    /// A raycast sees a box only when its mask has the bit 1 &lt;&lt; layer set; for the ground
    /// that is 1 &lt;&lt; 19 = 524288.
    /// </summary>
    public const int DRIFT_LAYER = 15;
    public const int WEATHER_LAYER = 18;
    public const int GROUND_LAYER = 19;
    public const int WALL_LAYER = 21;
    /// <summary>
    /// 41 samples spaced 0.25 s and 2.5 apart run from z 0 to z 100 over 10 s.
    /// </summary>
    public const int SAMPLE_COUNT = 41;
    public const float SAMPLE_TIME = 0.25f;
    public const float SAMPLE_STEP = 2.5f;

    public static GameObject Ground;

    /// <summary>
    /// Ground on layer 19 with its top at y 0, a blue drift strip just below it from z 60 to 70, a
    /// blue weather patch from z 90 to 100, and a straight track along z.
    /// </summary>
    public static void Build()
    {
        Host.NewScene();
        // Centred at z 50 and 200 deep, the ground spans z -50 to 150 and y -1 to 0. It therefore
        // lies under the whole track and under the player's start at z -10.
        Ground = Box("Ground", GROUND_LAYER, new Vector3(0f, -0.5f, 50f), new Vector3(60f, 1f, 200f));
        Ground.tag = "Road";
        // The strip's top is at y -0.01 (-0.03 + 0.02), just under the ground's top. A downward
        // ray whose mask holds both layers hits the ground first, so the strip is met only when
        // the mask leaves ground out.
        Box("DriftStrip", DRIFT_LAYER, new Vector3(0f, -0.03f, 65f), new Vector3(60f, 0.04f, 10f))
            .AddComponent<MeshRenderer>().material.color = Color.blue;
        Box("Weather", WEATHER_LAYER, new Vector3(0f, -0.03f, 95f), new Vector3(60f, 0.04f, 10f))
            .AddComponent<MeshRenderer>().material.color = Color.blue;

        // AISampleList is one shared instance, so clearing it keeps a second Build from adding a
        // second track after the first.
        AISampleList.Instance().Clear();
        for (int i = 0; i < SAMPLE_COUNT; i++)
        {
            AISampleInfo sample = new AISampleInfo();
            // Sample i lies at z 2.5 i and is reached at 0.25 i s; sample 8, for example, is at z
            // 20 and t 2.0.
            sample.mTime = i * SAMPLE_TIME;
            sample.mPosition = new Vector3(0f, 0f, i * SAMPLE_STEP);
            AISampleList.Instance().AddSample(sample);
        }
    }

    public static GameObject Box(string name, int layer, Vector3 position, Vector3 size)
    {
        GameObject box = new GameObject(name);
        box.layer = layer;
        box.transform.position = position;
        box.AddComponent<BoxCollider>().size = size;
        return box;
    }

    /// <summary>The hierarchy CarCPPlayer looks up, with the four wheel picks and the car's box.</summary>
    public static GameObject CreateCarObject(string name)
    {
        GameObject root = new GameObject(name);
        // CreatePlayer reads this Rigidbody back with GetComponent, so it must stay on the root.
        root.AddComponent<Rigidbody>();
        Transform node = root.transform;
        // Adds one child per name, each at its parent's origin, so Find with the whole path from
        // the root reaches car.
        foreach (string step in "Scene Root/ROOT/carbone/MODE/carmode/carbody/car".Split('/'))
        {
            node = Child(node, step, Vector3.zero);
        }
        // With centre 0.5 up and size 2 by 1 by 4, the box's bottom sits at the car's origin. F
        // and B, at z ±1.5, lie inside its half length of 2.
        BoxCollider box = node.gameObject.AddComponent<BoxCollider>();
        box.center = new Vector3(0f, 0.5f, 0f);
        box.size = new Vector3(2f, 1f, 4f);
        Transform controller = Child(node, "Controller", Vector3.zero);
        Child(controller, "F", new Vector3(0f, 0f, 1.5f));
        Child(controller, "B", new Vector3(0f, 0f, -1.5f));
        Child(controller, "L", new Vector3(-1f, 0f, 0f));
        Child(controller, "R", new Vector3(1f, 0f, 0f));
        return root;
    }

    /// <summary>
    /// The child is created at the world origin and then parented, which keeps its world pose. Its
    /// localPosition is set only afterwards, so it lands relative to the parent.
    /// </summary>
    static Transform Child(Transform parent, string name, Vector3 localPosition)
    {
        Transform child = new GameObject(name).transform;
        child.parent = parent;
        child.localPosition = localPosition;
        return child;
    }

    public static CarCPPlayer CreatePlayer(GameObject root, ICarPhyNotify notify)
    {
        CarCPPlayer player = new CarCPPlayer(root.transform, root.GetComponent<Rigidbody>());
        AIOffset offset = new AIOffset();
        offset.mStartPos = new Vector3(0f, 0f, -10f);
        // The target is sample 0 (z 0), so Build has to fill AISampleList before this call.
        offset.mToPos = AISampleList.Instance().GetPoint(0).mPosition;
        offset.mStartRotation = Quaternion.identity;
        offset.mToRotation = Quaternion.identity;
        offset.mTimeOffset = 1f;
        player.AIOFFSET = offset;
        player.InitializeSample();

        CarParam param = new CarParam();
        param.MAX_SPEED = 1f;
        param.MAX_SPEED_UP = 0.5f;
        param.SPEED_UP_DELTA = 0.5f;
        param.LEFT_RIGHT_SHOW_MAX_ANGLE_DELTA = 2f;
        player.SetCarParam(param);
        player.SetSpeedupMul(ESPEEDUP_TYPE.SpeedUp, 0f);
        player.SetSpeedupMul(ESPEEDUP_TYPE.SmallJet, 0f);
        player.SetSpeedupMul(ESPEEDUP_TYPE.SceneSpeedUp, 0f);
        player.SetController(new CarController());
        player.SetNotify(notify);
        // Matches the step the loop in RunCars advances by.
        player.DeltaTime = FRAME_TIME;
        player.InitPos = false;
        return player;
    }

    public static CarCPHinder CreateHinder(string name, int startIndex, Vector3 offset)
    {
        GameObject root = new GameObject(name);
        CarCPHinder hinder = new CarCPHinder(root.transform, root.AddComponent<Rigidbody>());
        // Start index 4 is the sample at z 10, reached at t 1.0 s.
        hinder.SetStartIndex(startIndex, offset);
        hinder.DeltaTime = FRAME_TIME;
        return hinder;
    }
}

/// <summary>
/// The menu scene: Home, Setting and the top bar on GameObjects, the bar's controls set before
/// Awake as the inspector would, on a 1280 x 720 screen.
/// </summary>
public static class MenuScene
{
    public static UipTopBar Build()
    {
        Host.NewScene();
        // UiManager is a singleton, so history left over from an earlier build is popped until
        // none remains.
        while (Singleton<UiManager>.Instance().GetHistoryCount() > 0)
        {
            Singleton<UiManager>.Instance().ShowPrePage();
        }
        // UiPage.Awake registers each page with UiManager, and the bar's controls must be in place
        // before it runs.
        UipHome home = new GameObject("Home").AddComponent<UipHome>();
        new GameObject("Setting").AddComponent<UipSetting>();
        UipTopBar bar = new GameObject("TopBar").AddComponent<UipTopBar>();
        // Rects are in pixels on a 1280 x 720 screen. GoBack and Exit share the rect at 10,10, and
        // each logo covers the left 60 of its background.
        bar.mDecoration1 = Control<UiBox>(0, 0, 1280, 80);
        bar.mGoBackBtn = Control<UiBoxButton>(10, 10, 80, 60);
        bar.mExitBtn = Control<UiBoxButton>(10, 10, 80, 60);
        bar.mMoneyBg = Control<UiBox>(300, 10, 280, 60);
        bar.mMoneyLogo = Control<UiBox>(300, 10, 60, 60);
        bar.mUserMoney = Control<UiFloatNumber>(360, 10, 160, 60);
        bar.mAddMoneyBtn = Control<UiBoxButton>(520, 10, 60, 60);
        bar.mDiamondBg = Control<UiBox>(600, 10, 280, 60);
        bar.mDiamondLogo = Control<UiBox>(600, 10, 60, 60);
        bar.mUserDiamond = Control<UiFloatNumber>(660, 10, 160, 60);
        bar.mAddDiamondBtn = Control<UiBoxButton>(820, 10, 60, 60);
        bar.mCarCountBg = Control<UiBox>(900, 10, 220, 60);
        bar.mCarCountLogo = Control<UiBox>(900, 10, 60, 60);
        bar.mUserCarCount = Control<UiNumber>(960, 10, 70, 60);
        bar.mTotalCarCount = Control<UiNumber>(1040, 10, 80, 60);
        bar.mSettingBtn = Control<UiBoxButton>(1200, 10, 70, 60);

        Host.Frame();
        home.Show();
        bar.Show();
        return bar;
    }

    static T Control<T>(float x, float y, float width, float height) where T : UiControl, new()
    {
        T control = new T();
        control.mRect = new Rect(x, y, width, height);
        return control;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame();
        }
    }

    /// <summary>A press in the middle of a control: button 0 left, 1 right.</summary>
    public static void Click(UiControl control, int button)
    {
        // For mSettingBtn at (1200, 10, 70, 60), the press lands at (1235, 40).
        Host.Click(control.mRect.x + control.mRect.width / 2f, control.mRect.y + control.mRect.height / 2f, button, 1);
    }

    public static string Text(UiControl control)
    {
        // Reads the label one pixel inside the rect's top-left corner; for mUserMoney that is
        // (361, 11).
        return Host.LabelAt(control.mRect.x + 1f, control.mRect.y + 1f);
    }

    /// <summary>What the bar shows: money, gems, cars, Back or Exit, and the current page.</summary>
    public static string Shows(UipTopBar bar)
    {
        // Back and Exit share one spot, so the bar is reported by which of the two is visible;
        // "none" stands in when no page name is returned.
        return string.Format("money {0} gems {1} cars {2}/{3} {4} (page {5})", Text(bar.mUserMoney), Text(bar.mUserDiamond),
            Text(bar.mUserCarCount), Text(bar.mTotalCarCount), bar.mGoBackBtn.IsVisible() ? "Back" : "Exit",
            Singleton<UiManager>.Instance().GetCurrentShowPageName() ?? "none");
    }
}
