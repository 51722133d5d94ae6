/*
 * Builds a level out of GameObjects in code and plays one round of it through the stub Engine.
 * Build creates every object and fills every field inside Engine.Load. Play runs the frames,
 * launches the car and sends the bones the collision messages that physics would. Main reads
 * impact forces from the arguments and prints the round's damage text, round gain and score. Load
 * holds back Awake and OnEnable until the build callback returns, so the scripts wake with all
 * their fields set, in the order the objects were created.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: builds the level in code as the engine would load the scene, runs its
/// frames, launches the car and delivers the hits that the physics would.
/// Usage: Example [impact force ...]; the forces hit bones 0, 1, 2 and so on.
/// </summary>
public static class Level
{
    public const float FrameTime = 1f / 30f;

    public static void Main(string[] args)
    {
        // With no arguments the round uses 90, 60 and 30. float.Parse reads each argument in the
        // current culture and throws FormatException on one that is not a number.
        float[] forces = args.Length > 0 ? args.Select(float.Parse).ToArray() : new[] { 90f, 60f, 30f };
        GameController gc = Play(forces);
        Console.WriteLine("Damage: " + gc.procentBroken.text);
        Console.WriteLine("Round gain: " + gc.scoreTextEndRound.text);
        Console.WriteLine("Score: " + gc.score);
    }

    /// <summary>One round: two seconds before launch, the hits, then frames until the win window.</summary>
    public static GameController Play(float[] forces)
    {
        GameController gc = Build();
        // Sixty frames of FrameTime make two seconds of unscaled time. Engine.Frame calls every
        // script's Start on the first of these frames, before any Update.
        Frames(60);
        gc._StartGame();
        Frames(1);
        GameObject[] bones = gc.dummyBody.GetComponent<DummyPosManager>().bonesGroup;
        for (int i = 0; i < forces.Length; i++)
        {
            // Force i goes to bone i modulo the bone count, so with 11 bones a twelfth force lands
            // on bone 0 again. The force lies along z, and one frame runs after each hit.
            bones[i % bones.Length].SendMessage("OnCollisionEnter", new Collision { impactForceSum = new Vector3(0, 0, forces[i]) });
            Frames(1);
        }
        // The loop stops once the win window is active or after 3000 frames, which is 100 seconds
        // at 30 frames a second. The controller is returned either way, so a caller has to check
        // win itself.
        for (int i = 0; i < 3000 && !gc.win.activeSelf; i++)
            Frames(1);
        return gc;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(FrameTime);
    }

    /// <summary>The scene: every object and field that the scripts read.</summary>
    public static GameController Build()
    {
        GameController gc = null;
        // Load first destroys every object of the previous level, then runs this callback with
        // waking held back. gc is assigned inside the callback and read only after it returns.
        Engine.Load(() =>
        {
            gc = Make("GameController").AddComponent<GameController>();
            // Start positions lie 40 apart along z, at 0, -40 and -80. Their camera points sit 5
            // up and 10 behind each one, with rotation y components 0, 0.1 and 0.2.
            gc.startPos = Many(3, i => Make("StartPos" + i, 0, 0, -40 * i).transform);
            gc.startPosCam = Many(3, i => Turned(Make("StartPosCam" + i, 0, 5, -40 * i - 10), i * 0.1f).transform);
            // Each car gets a Rigidbody. The Launch test expects the bones' joints to connect to
            // car 0's Rigidbody.
            gc.cars = Many(3, i =>
            {
                GameObject car = Make("Car" + i);
                car.AddComponent<Rigidbody>();
                car.AddComponent<Kostil>();
                return car;
            });

            GameObject dummy = Make("Dummy");
            DummyPosManager poses = dummy.AddComponent<DummyPosManager>();
            poses.jointBones = new ConfigurableJoint[0];
            // Eleven bones are stacked 0.1 apart in y under Dummy. Bone 0 has no CharacterJoint
            // and amountBonesBreakble 1; each of the others has a joint and 2.
            poses.bonesGroup = Many(11, i =>
            {
                GameObject bone = Make("Bone" + i, 0, 0.1f * i, 0, dummy.transform);
                bone.AddComponent<MeshRenderer>();
                if (i > 0)
                    bone.AddComponent<CharacterJoint>();
                DamageIndicator damage = bone.AddComponent<DamageIndicator>();
                // Each bone's skin renderer sits on a child object. The CrashDamage test expects
                // it to take on the bone's colour.
                damage.bodyElements = new[] { Make("Skin" + i, 0, 0, 0, bone.transform).AddComponent<MeshRenderer>() };
                damage.amountBonesBreakble = i > 0 ? 2 : 1;
                return bone;
            });
            // There are nine pose slots, one per car and pose; car 1 with pose 1 uses slot 4 in
            // the tests. Slot s puts the dummy at (0, 1, 0.1s) and bone i at (10s, i, 0), so slot
            // 3, bone 2 is (30, 2, 0). DummyPos, mBounes and each boneRotation are indexed here,
            // not allocated, so they must already be long enough.
            for (int s = 0; s < 9; s++)
            {
                poses.DummyPos[s] = new Vector3(0, 1, 0.1f * s);
                poses.mBounes[s] = new DummyPosManager.Bones();
                for (int i = 0; i < 11; i++)
                    poses.mBounes[s].boneRotation[i] = new Vector3(10 * s, i, 0);
            }
            gc.dummyBody = dummy;
            // Bone 0 also serves as dummyCam, the point the Launch test measures the camera's
            // offset from.
            gc.dummyCam = poses.bonesGroup[0];

            // Obstacles start at x 50, away from the places at x 0, and are spaced 10 apart along
            // z. Places sit at z 30, 50, 70 and 90, turned by 0, 0.2, 0.4 and 0.6.
            gc.obstacles = Many(7, i => Make("Obstacle" + i, 50, 0, 10 * i));
            gc.places = Many(4, i => Turned(Make("Place" + i, 0, 0, 30 + 20 * i), 0.2f * i));
            gc.gas = Make("Gas");
            gc.gas.AddComponent<RCCUIController>();
            gc.obsSelecter = Make("ObstacleSelecter");
            gc.obsSelecter.AddComponent<Canvas>();
            gc.BreakInfo = Make("BreakInfo").transform;
            gc.breakImage = Many(3, i => Picture("Break" + i).gameObject);
            // Both shops start hidden. ShowHide, further down, shows its back buttons while a shop
            // is active.
            gc.carsShop = Make("CarsShop", active: false);
            gc.obstaclesShop = Make("ObstaclesShop", active: false);
            gc.btnShop = Make("BtnShop", -300, 200, 0);
            gc.btnStat = Make("BtnStat", 300, 200, 0);
            gc.btnForce = Picture("BtnForce");
            gc.btnForceFillAmount = Picture("BtnForceFill");
            gc.posesWindows = Many(3, i => Make("PosesWindow" + i, active: false));
            gc.win = Make("Win", active: false);
            gc.GameWindow = Make("GameWindow");
            gc.Reclama = Make("Reclama");
            gc.tutorWindow = Make("Tutorial", active: false);
            gc.maxHealth = 11;
            gc.strength = 100;
            gc.amountForce = Picture("AmountForce");
            gc.amountHealth = Picture("AmountHealth");
            gc.timeSlider = Make("TimeSlider").AddComponent<Slider>();
            gc.timeSlider.value = 1;
            gc.winAmount = Picture("WinAmount");
            gc.dummyResisImage = Picture("DummyResis");
            gc.scoreText = Label("Score");
            gc.scoreTextEndRound = Label("ScoreEndRound");
            gc.carsCountText = Many(3, i => Label("CarPrice" + i));
            gc.obstaclesCountText = Many(7, i => Label("ObstaclePrice" + i));
            // Only poses 1 and 2 get price labels, named PosePrice1 and PosePrice2.
            gc.poseCountText = Many(2, i => Label("PosePrice" + (i + 1)));
            gc.positionPriceText = Many(3, i => Label("PositionPrice" + i));
            gc.procentBroken = Label("ProcentBroken");
            gc.TimeText = Label("Time");
            gc.TimeText.gameObject.SetActive(false);
            gc.DummyLvlText = Label("DummyLvl");
            gc.forceFactor = 1;
            gc.timerForEnd = 8;
            // The price tables start at zero, one entry per car, obstacle, pose and position.
            // LoadAndSaveProgress expects the scripts to fill them on the first frame.
            gc.carCount = new int[3];
            gc.obstaclesCount = new int[7];
            gc.poseCount = new int[3];
            gc.PositionPrice = new int[3];

            // The stub's Camera.main returns the first active object that has a Camera, which is
            // this one. CameraSusla is added disabled, so it takes no offset until it is enabled,
            // and that runs its OnEnable through the stub's enabled setter.
            GameObject camera = Make("Main Camera", 0, 5, -10);
            camera.AddComponent<Camera>();
            camera.AddComponent<CameraSusla>().enabled = false;
            GameObject ramp = Make("Ramp", 0, 0, 20);
            // BonesTornFromTheCarOnlyAfterZuzila expects a car to touch this tag before bones can
            // tear loose. That test also relies on the ramp being the scene's first Collider.
            ramp.tag = "zuzila";
            ramp.AddComponent<Collider>();

            GameObject ads = Make("Ads");
            ads.AddComponent<GBNHZinit>();
            ads.AddComponent<GBNHZshow>();
            Make("Crosspromo").AddComponent<GBNHZCrosspromoShow>();
            GBNHZbtnReward reward = Make("RewardButton").AddComponent<GBNHZbtnReward>();
            // The loading indicator is a hidden child of the reward button.
            reward.loading = Make("Loading", 0, 0, 0, reward.transform, false);
            Make("YouTube").AddComponent<ButtonYouTube>();
            gc.btnShop.AddComponent<Image>();
            gc.btnShop.AddComponent<Flashing>();
            Make("Resizer").AddComponent<Resizer>().btn = new[] { gc.btnShop, gc.btnStat };
            ShowHide showHide = Make("ShowHide").AddComponent<ShowHide>();
            showHide.menu = new[] { gc.carsShop, gc.obstaclesShop };
            showHide.btn1 = Make("BackCars", active: false);
            showHide.btn2 = Make("BackObstacles", active: false);
        });
        return gc;
    }

    /// <summary>
    /// The parent is set before the position, so x, y and z are world coordinates. The stub stores
    /// them as an offset from the parent's position.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static GameObject Turned(GameObject go, float turn)
    {
        // The four components are set directly, so turn is not an angle in degrees.
        go.transform.rotation = new Quaternion(0, turn, 0, 1);
        return go;
    }

    static Image Picture(string name) => Make(name).AddComponent<Image>();

    static Text Label(string name) => Make(name).AddComponent<Text>();

    /// <summary>
    /// make is called with 0, 1, 2 and so on in order, so objects are created, and later woken, in
    /// index order.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();
}
