/*
 * Checks the game's scripts by building the example level and driving the stub Engine frame by
 * frame with chosen unscaled frame times. Most tests begin with Fresh, which points PlayerPrefs at
 * a new temporary file before building, so no save leaks between tests. Saved re-reads that file
 * as a new process would. Logged captures what Debug.Log prints. Parallel runs are turned off
 * because Engine, PlayerPrefs, Time, Input, Screen and the ad stubs are all static, and tests
 * overwrite them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the game's scripts do, played through the example's level.</summary>
public class GameTests
{
    /// <summary>
    /// A new file name makes PlayerPrefs forget its cached values. The file does not exist until
    /// Save runs, so every GetInt returns its default until then.
    /// </summary>
    static void NewSave() => PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    static GameController Fresh()
    {
        NewSave();
        return Level.Build();
    }

    /// <summary>What the save file holds, as a new process would read it.</summary>
    static int Saved(string key)
    {
        // Assigning the path to itself drops the cached dictionary, so the next read loads the
        // file. Any value set but not yet saved is lost, and -1 marks a key missing from the file.
        PlayerPrefs.path = PlayerPrefs.path;
        return PlayerPrefs.GetInt(key, -1);
    }

    static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // The stub's Debug.Log writes to Console, so its output lands in log. The finally block
        // restores the real console even if action throws.
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    static GameObject[] Bones(GameController gc) => gc.dummyBody.GetComponent<DummyPosManager>().bonesGroup;

    /// <summary>
    /// The force lies along x, whereas Level.Play uses z.
    /// </summary>
    static void Hit(GameObject bone, float force) =>
        bone.SendMessage("OnCollisionEnter", new Collision { impactForceSum = new Vector3(force, 0, 0) });

    /// <summary>
    /// GetComponentInChildren checks BreakInfo itself, then its children in list order. So this
    /// names the newest break image only if the scripts put new images ahead of older ones.
    /// </summary>
    static string NewestBreak(GameController gc) => gc.BreakInfo.GetComponentInChildren<Image>().gameObject.name;

    [Fact]
    public void ARoundScoresItsHitsAndTheNextRunStartsFromTheSave()
    {
        NewSave();
        // Play rebuilds the level but keeps the save that NewSave chose. Hits of 90, 60 and 30
        // give 16% damage and 16 points.
        GameController gc = Level.Play(new[] { 90f, 60f, 30f });
        Assert.Equal("16%", gc.procentBroken.text);
        Assert.Equal("16", gc.scoreTextEndRound.text);
        Assert.Equal(16, gc.score);
        // After the reload, the second run starts from the saved 16 and adds another 16, giving
        // 32.
        PlayerPrefs.path = PlayerPrefs.path;
        Assert.Equal(32, Level.Play(new[] { 90f, 60f, 30f }).score);
    }

    [Fact]
    public void LoadAndSaveProgress()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        // Frames(1) runs Start, which these defaults are expected to be loaded by.
        Assert.Equal(new[] { 0, 2000, 6000 }, gc.carCount);
        Assert.Equal(new[] { 0, 0, 500, 500, 1000, 2000, 2000 }, gc.obstaclesCount);
        Assert.Equal(new[] { 0, 1000, 2000 }, gc.poseCount);
        Assert.Equal(new[] { 0, 1000, 3000 }, gc.PositionPrice);
        Assert.Equal(0, gc.score);
        Assert.True(gc.tutorWindow.activeSelf);
        gc.score = 2500;
        // Buying car 1 costs 2000 of the 2500.
        gc._BuyCar(1);

        // Building again without resetting the path uses the same in-memory PlayerPrefs, so the
        // 500 and the chosen car carry over and the tutorial stays hidden.
        GameController next = Level.Build();
        Level.Frames(1);
        Assert.Equal(500, next.score);
        Assert.Equal(new[] { false, true, false }, next.cars.Select(c => c.activeSelf));
        Assert.False(next.tutorWindow.activeSelf);
        PlayerPrefs.path = PlayerPrefs.path;
        // No frame runs here, so carId is expected to be read from the file while Load wakes the
        // scripts.
        Assert.Equal(1, Level.Build().carId);
    }

    [Fact]
    public void ShopLabelsAndTheChargeMeter()
    {
        GameController gc = Fresh();
        // One frame of 0.7 seconds; the charge meter is then checked at 0.7, 1.9 and 2.8 seconds
        // of summed unscaled time.
        Engine.Frame(0.7f);
        Assert.Equal("2000", gc.carsCountText[1].text);
        Assert.Equal("1000", gc.poseCountText[0].text);
        // Entries priced 0 read BOUGHT; the others show their price.
        Assert.Equal("BOUGHT", gc.obstaclesCountText[1].text);
        Assert.Equal("500", gc.obstaclesCountText[2].text);
        Assert.Equal("BOUGHT", gc.positionPriceText[0].text);
        Assert.Equal("3000", gc.positionPriceText[2].text);
        Assert.Equal(0.5f, gc.amountForce.fillAmount, 3);
        Engine.Frame(0.6f);
        Engine.Frame(0.6f);
        Assert.Equal(0.5f, gc.amountForce.fillAmount, 3);
        Engine.Frame(0.6f);
        Engine.Frame(0.3f);
        Assert.Equal(0.2f, gc.amountForce.fillAmount, 3);
    }

    [Fact]
    public void BuyOrPickACar()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        gc.score = 2500;
        string log = Logged(() => gc._BuyCar(1));
        Assert.Equal(500, gc.score);
        Assert.Equal(0, gc.carCount[1]);
        Assert.Equal(1, gc.carId);
        Assert.Equal(new[] { false, true, false }, gc.cars.Select(c => c.activeSelf));
        Assert.Same(gc.cars[1].transform, gc.dummyBody.transform.parent);
        // The dummy moves to slot 3, which is car 1 with pose 0: slots run three per car, and car
        // 1 with pose 1 is slot 4 in the pose test.
        Assert.Equal(gc.dummyBody.GetComponent<DummyPosManager>().DummyPos[3], gc.dummyBody.transform.localPosition);
        Assert.Contains("Change car to 1", log);
        Assert.Equal(1, Saved("startCarId"));

        // Car 2 costs 6000, more than the 500 left, so nothing changes.
        gc._BuyCar(2);
        Assert.Equal(500, gc.score);
        Assert.Equal(1, gc.carId);
    }

    [Fact]
    public void BuyOrPickAStartPosition()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        Assert.Equal(new[] { true, true, false, false }, gc.places.Select(p => p.activeSelf));
        gc.score = 1500;
        // Position 1 costs 1000 of the 1500. Choosing position p shows only places[p + 1]:
        // position 1 shows place 2, and position 2 later shows place 3.
        gc._ChangePosition(1);
        Assert.Equal(500, gc.score);
        Assert.Equal(0, Saved("PositionPrice_1"));
        Assert.All(gc.cars, c => Assert.Equal(gc.startPos[1].position, c.transform.position));
        Assert.Equal(gc.startPosCam[1].position, Camera.main.transform.position);
        Assert.Equal(gc.startPosCam[1].rotation, Camera.main.transform.rotation);
        Assert.Equal(new[] { false, false, true, false }, gc.places.Select(p => p.activeSelf));

        // With 500 left, position 2, which costs 3000, is refused and nothing changes.
        gc._ChangePosition(2);
        Assert.Equal(500, gc.score);
        Assert.True(gc.places[2].activeSelf);
        gc.score = 3000;
        gc._ChangePosition(2);
        Assert.Equal(new[] { false, false, false, true }, gc.places.Select(p => p.activeSelf));
    }

    [Fact]
    public void UpgradeTheDummysToughness()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        // With a score of 0 this first upgrade buys nothing. The next upgrade costs 100 and leaves
        // 0, and DummyLvlText then shows 200, the price of the following level.
        gc._UpgradeLvl();
        gc.score = 100;
        gc._UpgradeLvl();
        Level.Frames(1);
        Assert.Equal(0, gc.score);
        Assert.Equal("200", gc.DummyLvlText.text);
        Assert.Equal(0.1f, gc.dummyResisImage.fillAmount, 3);
        Assert.Equal(1, Saved("lvlDummy"));

        gc.score = 10000;
        // The 5400 spent is 200 + 300 + … + 1000, nine paid upgrades, so the last three of the
        // twelve calls buy nothing.
        for (int i = 0; i < 12; i++)
            gc._UpgradeLvl();
        Level.Frames(1);
        Assert.Equal(10000 - 5400, gc.score);
        Assert.Equal("1100", gc.DummyLvlText.text);
    }

    [Fact]
    public void BuyPlaceAndClearAnObstacle()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        gc.obstaclesShop.SetActive(true);
        gc.btnShop.SetActive(false);
        gc.score = 400;
        // Obstacle 2 costs 500, so 400 buys nothing and the shop stays open.
        gc._SelectPlace(1);
        gc._CreateObstacle(2);
        Assert.Null(gc.places[1].GetComponentInChildren<ObsId>());
        Assert.True(gc.obstaclesShop.activeSelf);

        gc.score = 600;
        gc._CreateObstacle(2);
        ObsId first = gc.places[1].GetComponentInChildren<ObsId>();
        Assert.Equal("Obstacle2(Clone)", first.gameObject.name);
        Assert.Equal(gc.places[1].transform.position, first.transform.position);
        Assert.Equal(100, gc.score);
        Assert.Equal(0, Saved("Obstacle_2"));
        Assert.False(gc.obstaclesShop.activeSelf);
        Assert.True(gc.btnShop.activeSelf);

        // Obstacle 0 costs nothing. Placing it destroys the first clone, which the stub's bool
        // conversion then reports as false.
        gc._CreateObstacle(0);
        Assert.False(first);
        Assert.Equal("Obstacle0(Clone)", gc.places[1].GetComponentInChildren<ObsId>().gameObject.name);
        gc._ClearPlace();
        Assert.Null(gc.places[1].GetComponentInChildren<ObsId>());
    }

    [Fact]
    public void BuyAPoseInTheCurrentCarsSlotAndItsWindow()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        gc.score = 3000;
        gc._BuyCar(1);
        // Car 1 costs 2000 and pose 1 costs 1000, which uses up the 3000. Car 1 with pose 1 is
        // slot 4, so every bone takes slot 4's rotation.
        gc._ChangeDummyPos(1);
        DummyPosManager poses = gc.dummyBody.GetComponent<DummyPosManager>();
        Assert.Equal(0, gc.score);
        Assert.Equal(0, Saved("Pose_1"));
        for (int i = 0; i < 11; i++)
            Assert.Equal(poses.mBounes[4].boneRotation[i], poses.bonesGroup[i].transform.localEulerAngles);
        Assert.Equal(poses.DummyPos[4], gc.dummyBody.transform.localPosition);

        // Pose 2 costs 2000 and the score is 0, so dummyPosId stays 1.
        gc._ChangeDummyPos(2);
        Assert.Equal(1, gc.dummyPosId);
        gc._SetActivePosesWindow();
        Assert.Equal(new[] { false, true, false }, gc.posesWindows.Select(w => w.activeSelf));
    }

    [Fact]
    public void ShowAnObstacleAtAPlace()
    {
        GameController gc = Fresh();
        // No frame runs and nothing is bought. These calls only show the scene's own obstacle 3
        // and move it onto place 2.
        gc.SelectPlace(2);
        gc.ChangeObstacles(3);
        Assert.Equal(new[] { false, false, false, true, false, false, false }, gc.obstacles.Select(o => o.activeSelf));
        Assert.Equal(gc.places[2].transform.position, gc.obstacles[3].transform.position);
        Assert.Equal(gc.places[2].transform.rotation, gc.obstacles[3].transform.rotation);
    }

    [Fact]
    public void Launch()
    {
        GameController gc = Fresh();
        Engine.Frame(0.5f);
        gc._StartGame();
        // The dummy is unparented at launch; the stub keeps its world position when that happens.
        Assert.Null(gc.dummyBody.transform.parent);
        // Level adds no ConfigurableJoint, so each bone's joint here comes from the launch.
        foreach (GameObject bone in Bones(gc))
        {
            ConfigurableJoint joint = bone.GetComponent<ConfigurableJoint>();
            Assert.Same(gc.cars[0].GetComponent<Rigidbody>(), joint.connectedBody);
            Assert.All(new[] { joint.xMotion, joint.yMotion, joint.zMotion, joint.angularXMotion, joint.angularYMotion, joint.angularZMotion },
                m => Assert.Equal(ConfigurableJointMotion.Limited, m));
            Assert.Equal(1000f, joint.breakForce);
            Assert.Equal(1000f, joint.breakTorque);
        }
        Assert.Equal(7000f, Bones(gc)[1].GetComponent<CharacterJoint>().breakForce);
        Assert.Equal(7000f, Bones(gc)[1].GetComponent<CharacterJoint>().breakTorque);
        Assert.Equal(1.5f, gc.gas.GetComponent<RCCUIController>().input, 3);
        Assert.False(gc.obsSelecter.GetComponent<Canvas>().enabled);

        Vector3 offset = Camera.main.transform.position - gc.dummyCam.transform.position;
        // Moving Dummy moves its bone children, dummyCam among them, because the stub derives
        // child positions from the parent's. The frame after that lets the follow script catch up.
        gc.dummyBody.transform.position = new Vector3(3, 4, 50);
        Level.Frames(1);
        Assert.Equal(gc.dummyCam.transform.position + offset, Camera.main.transform.position);
    }

    [Fact]
    public void CrashDamage()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        GameObject bone = Bones(gc)[0];
        // A hit before launch does no damage; health stays at maxHealth 11.
        Hit(bone, 50);
        Assert.Equal(11f, gc.currentHealth);

        gc._StartGame();
        Level.Frames(1);
        // After launch a hit of 90 takes 0.9 off health, and also tints the bone red, shows the
        // first break image and sets timerForEnd to 4.
        Hit(bone, 90);
        Assert.Equal(10.1f, gc.currentHealth, 3);
        Color color = bone.GetComponent<MeshRenderer>().material.color;
        // g and b are rounded because the float arithmetic is not exact.
        Assert.Equal((1f, 0.1f, 0.1f), (color.r, (float)Math.Round(color.g, 3), (float)Math.Round(color.b, 3)));
        Assert.Equal(color, bone.GetComponent<DamageIndicator>().bodyElements[0].material.color);
        Assert.Equal("Break0(Clone)", NewestBreak(gc));
        Assert.Equal(4f, gc.timerForEnd);

        gc.timerForEnd = 2;
        // Even a hit of 20 adds the next break image and sets timerForEnd back from 2 to 4.
        // Together with the hit of 50 that follows, health falls by 0.2 to 9.9.
        Hit(bone, 20);
        Assert.Equal("Break1(Clone)", NewestBreak(gc));
        Assert.Equal(4f, gc.timerForEnd);
        Hit(bone, 50);
        Assert.Equal(9.9f, gc.currentHealth, 3);
    }

    [Fact]
    public void BonesTornFromTheCarOnlyAfterZuzila()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        gc._StartGame();
        Level.Frames(1);
        GameObject bone = Bones(gc)[1];
        // The first active object with a Collider is the ramp, because the gas collider is added
        // later.
        Collider zuzila = Object.FindObjectOfType<Collider>();
        // An untagged collider doesn't count: a joint break leaves the bone's count of 2
        // untouched.
        gc.cars[0].SendMessage("OnTriggerEnter", gc.gas.AddComponent<Collider>());
        bone.SendMessage("OnJointBreak", 1200f);
        Assert.Equal(2, bone.GetComponent<DamageIndicator>().amountBonesBreakble);

        gc.cars[0].SendMessage("OnTriggerEnter", zuzila);
        // After the ramp, the first break keeps the bone on the dummy; the second tears it off,
        // shows the third break image and sets timerForEnd to 4.
        bone.SendMessage("OnJointBreak", 1200f);
        Assert.Same(gc.dummyBody.transform, bone.transform.parent);
        bone.SendMessage("OnJointBreak", 1200f);
        Assert.Null(bone.transform.parent);
        Assert.Equal("Break2(Clone)", NewestBreak(gc));
        Assert.Equal(4f, gc.timerForEnd);
    }

    [Fact]
    public void SlowMotionCountdownAndOneWinWithMultipliers()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        // The 9800 covers car 2 (6000), pose 1 (1000) and seven upgrades, 100 + 200 + … + 700 =
        // 2800.
        gc.score = 6000 + 1000 + 2800;
        gc._BuyCar(2);
        gc._ChangeDummyPos(1);
        for (int i = 0; i < 7; i++)
            gc._UpgradeLvl();
        Assert.Equal(0, gc.score);
        gc.timeSlider.value = 0.5f;
        gc._StartGame();
        Level.Frames(1);
        // A slider value of 0.5 gives a time scale of 0.75.
        Assert.Equal(0.75f, Time.timeScale, 3);
        Hit(Bones(gc)[0], 90);
        Engine.Frame(1.5f);
        // Health after the hit of 90 is 10.1 out of 11.
        Assert.Equal(10.1f / 11f, gc.amountHealth.fillAmount, 3);
        Assert.Equal("3", gc.TimeText.text);
        Assert.True(gc.TimeText.gameObject.activeSelf);

        // By this point 4.5 seconds of unscaled time have passed since the hit. The round ends
        // with 8% damage, which scores 21.
        Engine.Frame(3f);
        Assert.Equal("8%", gc.procentBroken.text);
        Assert.Equal(21, gc.score);
        Assert.Equal("21", gc.scoreTextEndRound.text);
        Assert.True(gc.win.activeSelf);
        Assert.False(gc.GameWindow.activeSelf);
        Level.Frames(1);
        Assert.Equal(0f, Time.timeScale);
        // The timer is set and a long frame runs, after which the score of 21 is expected in the
        // save file.
        gc.timerForEnd = 4;
        Engine.Frame(5f);
        Assert.Equal(21, Saved("score"));
    }

    [Fact]
    public void AnInterstitialEverySecondWinCountedAcrossScenes()
    {
        GameController gc = Fresh();
        GBNHZshow show = Object.FindObjectOfType<GBNHZshow>();
        show.t = 5;
        // This first win leaves t alone.
        gc.WinWindow();
        Assert.Equal(5f, show.t);

        // Rebuilding the scene keeps the win count: the second win resets t to updatetime.
        gc = Level.Build();
        show = Object.FindObjectOfType<GBNHZshow>();
        show.t = 5;
        gc.WinWindow();
        Assert.Equal(show.updatetime, show.t);

        Object.Destroy(show.gameObject);
        // After the scene's ad object is destroyed, Instance still names a GBNHZshow object.
        Assert.Equal("GBNHZshow", GBNHZshow.Instance.gameObject.name);
    }

    [Fact]
    public void RestartAndMenu()
    {
        GameController gc = Fresh();
        Time.timeScale = 1;
        gc._Restart();
        // The stub only records the level index: 1 for restart, 0 for the menu.
        Assert.Equal((0f, 1), (Time.timeScale, Application.loadedLevel));
        Time.timeScale = 1;
        gc._Menu();
        Assert.Equal((0f, 0), (Time.timeScale, Application.loadedLevel));
    }

    [Fact]
    public void StartTheAds()
    {
        Fresh();
        // The ad stubs' static state outlives each test. Showing with no listener uses up any
        // default interstitial left ready earlier, so IsAvailable below reflects only this
        // start-up.
        HZInterstitialAd.SetDisplayListener(null);
        HZInterstitialAd.Show();
        string log = Logged(() => Level.Frames(1));
        Assert.Contains("Heyzap started", log);
        Assert.DoesNotContain("test suite", log);
        Assert.True(HZInterstitialAd.IsAvailable());

        Level.Build();
        // The flag is set before the new scene's first frame, so that frame opens the test suite.
        Object.FindObjectOfType<GBNHZinit>().testAds = true;
        Assert.Contains("mediation test suite", Logged(() => Level.Frames(1)));
    }

    [Fact]
    public void TimedInterstitialsStopTimeAndKeepAPause()
    {
        Fresh();
        GBNHZshow show = Object.FindObjectOfType<GBNHZshow>();
        Time.timeScale = 0.5f;
        AudioListener.volume = 0.3f;
        Engine.Frame(0.5f);
        // t counts down by each frame's unscaled time regardless of timeScale.
        Assert.Equal(0.5f, show.t, 3);
        Engine.Frame(0.6f);
        Assert.Equal(show.updatetime, show.t);
        // When t runs out an ad is shown, t goes back to updatetime, and time scale and volume
        // return to 1.
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Assert.True(HZInterstitialAd.IsAvailable());

        Time.timeScale = 0;
        show.t = 5;
        // Showing at once while time is stopped keeps timeScale at 0 and still resets t.
        show.ShowNow();
        Assert.Equal((0f, show.updatetime), (Time.timeScale, show.t));

        HZInterstitialAd.SetDisplayListener(null);
        // This uses up the ready default interstitial with no listener attached. On the next frame
        // t falls from 0.1 to -0.1 and is expected to stay there.
        HZInterstitialAd.Show();
        show.t = 0.1f;
        Engine.Frame(0.2f);
        Assert.Equal(-0.1f, show.t, 3);
        Engine.Frame(1.2f);
        Assert.Equal(show.updatetime, show.t);
    }

    [Fact]
    public void CrossPromotion()
    {
        Fresh();
        GBNHZCrosspromoShow promo = Object.FindObjectOfType<GBNHZCrosspromoShow>();
        var seen = new List<string>();
        HZInterstitialAd.SetDisplayListener((state, tag) => seen.Add(state + " " + tag));
        // The stub makes a tag ready on Fetch and removes it when it shows.
        HZInterstitialAd.Fetch("crosspromo");
        Engine.Frame(0.9f);
        Assert.True(promo);
        Engine.Frame(0.2f);
        Assert.Contains("show crosspromo", seen);
        Assert.False(promo);
        seen.Clear();
        // This only reaches the listener if crosspromo was fetched again after the first show.
        HZInterstitialAd.ShowWithOptions(new HZShowOptions { Tag = "crosspromo" });
        Assert.Contains("show crosspromo", seen);
    }

    [Fact]
    public void RewardedAd()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        GBNHZbtnReward button = Object.FindObjectOfType<GBNHZbtnReward>();
        // The loading indicator shows at once; the reward is expected between 1.4 and 1.6 seconds
        // of unscaled time.
        button.Click();
        Engine.Frame(1.4f);
        Assert.Equal(0, gc.score);
        Assert.True(button.loading.activeSelf);
        Engine.Frame(0.2f);
        Assert.Equal(200, gc.score);
        Assert.Equal(200, Saved("score"));
        Assert.False(button.loading.activeSelf);
        // The reward loader object is expected to be gone once it has finished.
        Assert.Null(Object.FindObjectOfType<GBNHZshowReward>());
    }

    [Fact]
    public void OpenTheChannelPage()
    {
        Fresh();
        Object.FindObjectOfType<ButtonYouTube>().OpenUrlYouTube();
        Assert.StartsWith("https://www.youtube.com/channel/", Application.openedURL);
    }

    [Fact]
    public void RecordADummyPoseWithADigitKey()
    {
        GameController gc = Fresh();
        Level.Frames(1);
        DummyPosManager poses = gc.dummyBody.GetComponent<DummyPosManager>();
        // Reading back through the stub turns -10 into (-10 % 360 + 360) % 360 = 350.
        poses.bonesGroup[2].transform.localEulerAngles = new Vector3(-10, 20, 0);
        gc.dummyBody.transform.localPosition = new Vector3(1, 2, 3);
        // The key stays down for one frame only, because Engine.Frame clears Input.keys at its
        // end. Key 3 records the current pose into slot 2.
        Input.Press(KeyCode.Alpha3);
        Level.Frames(1);
        Assert.Equal(new Vector3(350, 20, 0), poses.mBounes[2].boneRotation[2]);
        Assert.Equal(new Vector3(1, 2, 3), poses.DummyPos[2]);
        // Slot 3 keeps Level's (30, 2, 0).
        Assert.Equal(new Vector3(30, 2, 0), poses.mBounes[3].boneRotation[2]);
    }

    [Fact]
    public void FlashingButton()
    {
        Fresh();
        Image image = Object.FindObjectOfType<Flashing>().GetComponent<Image>();
        Engine.Frame(0.125f);
        // 0.71 is Color.Lerp from (1, 0.5, 0) towards yellow at t = 0.5: 0.5 + (0.92 - 0.5) × 0.5.
        // After 0.25 seconds the colour is full yellow, and after 0.5 seconds it is back at the
        // start colour.
        Assert.Equal(0.71f, image.color.g, 3);
        Engine.Frame(0.125f);
        Assert.Equal(Color.yellow, image.color);
        Engine.Frame(0.125f);
        Engine.Frame(0.125f);
        Assert.Equal(new Color(1f, 0.5f, 0f), image.color);
    }

    [Fact]
    public void FitButtonsToTheScreenWithoutCompounding()
    {
        // The screen size is set before Fresh, so the button is placed for 1600 × 900 while the
        // scripts wake.
        Screen.width = 1600;
        Screen.height = 900;
        GameController gc = Fresh();
        Assert.Equal(-400f, gc.btnShop.transform.position.x, 3);
        Screen.width = 1024;
        Screen.height = 768;
        // After the screen size is reset and U is pressed, the button is expected back at -300.
        // That means it is placed from its starting position again, not scaled a second time from
        // -400.
        Input.Press(KeyCode.U);
        Level.Frames(1);
        Assert.Equal(-300f, gc.btnShop.transform.position.x, 3);
    }

    [Fact]
    public void ShowTheMenuButtons()
    {
        GameController gc = Fresh();
        ShowHide showHide = Object.FindObjectOfType<ShowHide>();
        gc.obstaclesShop.SetActive(true);
        Level.Frames(1);
        // The back buttons show while a shop is active and both hide once it is not.
        Assert.True(showHide.btn1.activeSelf && showHide.btn2.activeSelf);
        gc.obstaclesShop.SetActive(false);
        Level.Frames(1);
        Assert.False(showHide.btn1.activeSelf || showHide.btn2.activeSelf);
    }
}
