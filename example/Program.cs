using System;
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
    }

    static void RunCars()
    {
        TrackScene.Build();
        GameObject playerObject = TrackScene.CreateCarObject("Player");
        CarCPPlayer player = TrackScene.CreatePlayer(playerObject, new PrintNotify());
        // The offset turns with the sample's rotation by -90 degrees about Y, so z is the side.
        CarCPHinder hinder = TrackScene.CreateHinder("Hinder", 4, new Vector3(0f, 0f, 3f));
        hinder.Run();

        CarController controller = new CarController();
        for (int frame = 1; frame <= 10 * 30; frame++)
        {
            controller.IsRightKeyDown = frame >= 60 && frame < 90;
            player.SetController(controller);
            if (frame == 100)
            {
                Console.WriteLine("-- SpeedUp");
                player.SpeedUp();
            }
            if (frame == 120)
            {
                Console.WriteLine("-- wall contact");
                GameObject wall = new GameObject("Wall");
                wall.layer = TrackScene.WALL_LAYER;
                player.OnCollisionEnter(new Collision(wall));
            }
            player.Update(TrackScene.FRAME_TIME);
            hinder.Update(TrackScene.FRAME_TIME);
            if (frame % 15 == 0)
            {
                Console.WriteLine("t {0:F1}s player {1} index {2} heading {3:F1} speed {4:F2} | hinder {5} index {6}",
                    frame * TrackScene.FRAME_TIME, player.RootPos, player.CurrentIndex,
                    Mathf.DeltaAngle(0f, playerObject.transform.eulerAngles.y), player.SPEED_UP, hinder.RootPos, hinder.CurrentIndex);
            }
        }
    }

    class PrintNotify : ICarPhyNotify
    {
        public void NotifyCollision() { Console.WriteLine("notify: collision"); }
        public void NotifyCarState(ECAR_STATE state) { Console.WriteLine("notify: car state " + state); }
        public void NotifyCurrentGroundTag(string tag) { Console.WriteLine("notify: ground tag " + tag); }
        public void NotifyCarCollider(Collision onePoint) { Console.WriteLine("notify: car collider " + onePoint.gameObject.name); }
        public void NotifyCarSpeedUpType(ESPEEDUP_TYPE type) { Console.WriteLine("notify: speed up " + type); }
        public void NotifyChangeWeather(Color color) { Console.WriteLine("notify: weather " + color); }
    }
}

/// <summary>
/// The scene the car library runs on: ground, a drift strip, the made track and the cars.
/// </summary>
public static class TrackScene
{
    public const float FRAME_TIME = 1f / 30f;
    public const int DRIFT_LAYER = 15;
    public const int WEATHER_LAYER = 18;
    public const int GROUND_LAYER = 19;
    public const int WALL_LAYER = 21;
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
        Ground = Box("Ground", GROUND_LAYER, new Vector3(0f, -0.5f, 50f), new Vector3(60f, 1f, 200f));
        Ground.tag = "Road";
        Box("DriftStrip", DRIFT_LAYER, new Vector3(0f, -0.03f, 65f), new Vector3(60f, 0.04f, 10f))
            .AddComponent<MeshRenderer>().material.color = Color.blue;
        Box("Weather", WEATHER_LAYER, new Vector3(0f, -0.03f, 95f), new Vector3(60f, 0.04f, 10f))
            .AddComponent<MeshRenderer>().material.color = Color.blue;

        AISampleList.Instance().Clear();
        for (int i = 0; i < SAMPLE_COUNT; i++)
        {
            AISampleInfo sample = new AISampleInfo();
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
        root.AddComponent<Rigidbody>();
        Transform node = root.transform;
        foreach (string step in "Scene Root/ROOT/carbone/MODE/carmode/carbody/car".Split('/'))
        {
            node = Child(node, step, Vector3.zero);
        }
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
        player.DeltaTime = FRAME_TIME;
        player.InitPos = false;
        return player;
    }

    public static CarCPHinder CreateHinder(string name, int startIndex, Vector3 offset)
    {
        GameObject root = new GameObject(name);
        CarCPHinder hinder = new CarCPHinder(root.transform, root.AddComponent<Rigidbody>());
        hinder.SetStartIndex(startIndex, offset);
        hinder.DeltaTime = FRAME_TIME;
        return hinder;
    }
}
