/*
 * Runs one scene of a buy-then-crash loop, keeping the score and every shop price in PlayerPrefs.
 * Awake loads the saved state and freezes time, and Start shows the tutor window on first launch
 * and seats the car at position 0. Before a run, Update swings a force meter and redraws price
 * labels. The shop handlers spend score, set the price to 0 to mark the item owned, and save.
 * _StartGame chains the dummy's bones to the car with breakable joints; during the run Update
 * drives time from a slider and a countdown that ends in WinWindow, which pays out for damage
 * done.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class GameController : MonoBehaviour {
	/// <summary>
	/// Chooses which half of Update runs: run mode when true, setup mode when false. It is set here
	/// only by _StartGame.
	/// </summary>
	public bool GameStarted;

	/// <summary>
	/// Indexed by position id in _ChangePosition, in parallel with startPosCam.
	/// </summary>
	[Header("---==Transform==---")] public Transform[] startPos;

	public Transform[] startPosCam;
	private int startPosId;

	public GameObject dummyCam;
	public GameObject dummyBody;


	public GameObject[] levels;
	public GameObject[] cars;
	public GameObject[] obstacles;
	public GameObject[] places;
	/// <summary>
	/// Dummy upgrade level, raised one step at a time by _UpgradeLvl up to 10. It sets the next
	/// upgrade cost and one factor of the win reward.
	/// </summary>
	private int lvlDummy;
	/// <summary>
	/// Written by SelectPlace and read only by ChangeObstacles, apart from selectedPlaceId.
	/// </summary>
	private int placeId;
	public GameObject gas;
	public GameObject obsSelecter;

	public Transform BreakInfo;
	public GameObject[] breakImage;
	private float carForce;
	public GameObject carsShop;
	public GameObject obstaclesShop;
	public GameObject btnShop;
	public GameObject btnStat;
	public Image btnForce;
	public Image btnForceFillAmount;


	public GameObject[] posesWindows;
	public GameObject win;
	public GameObject GameWindow;
	public GameObject Reclama;
	public GameObject tutorWindow;
	
	/// <summary>
	/// Reset to maxHealth in Start. Its ratio fills the health bar, and the share of health lost
	/// becomes the reward in WinWindow.
	/// </summary>
	public float currentHealth;
	public int maxHealth;
	public int strength;


	[Header("---==Image==---")] public Image amountForce;

	public Image amountHealth;
	public Slider timeSlider;
	public Image winAmount;
	public Image dummyResisImage;

	[Header("---==Text==---")] public Text scoreText;

	public Text scoreTextEndRound;
	public Text[] carsCountText;
	public Text[] obstaclesCountText;
	public Text[] poseCountText;
	public Text[] positionPriceText;
	public Text procentBroken;
	public Text TimeText;
	public Text DummyLvlText;

	/// <summary>
	/// Speed of the force meter per unscaled second, in meter units.
	/// </summary>
	[Header("---==float==---")] public float forceFactor;

	/// <summary>
	/// Countdown in unscaled seconds. It only counts down while positive and during a run.
	/// </summary>
	public float timerForEnd;

	[Header("---==INT==---")] public int score;

	/// <summary>
	/// Place that _CreateObstacle and _ClearPlace act on, set by _SelectPlace.
	/// </summary>
	public int selectedPlaceId;
	public int selectedObstacleId;
	public int carId;
	public int dummyPosId;
	/// <summary>
	/// Car prices, saved as "Car_i". A value of 0 means owned, and the label then shows "BOUGHT";
	/// the same rule holds for obstaclesCount, poseCount and PositionPrice.
	/// </summary>
	public int[] carCount;
	public int[] obstaclesCount;
	public int[] poseCount;
	public int[] PositionPrice;

	/// <summary>
	/// Direction of the force meter: false rises, true falls.
	/// </summary>
	private bool isDown;
	/// <summary>
	/// Force meter value, swinging about 0.2 to 1.2; _StartGame turns it into gas input.
	/// </summary>
	private float forceAmount;
	private bool started;
	private float carVelocity;
	private float carVelocityNeed;
	/// <summary>
	/// Latched after the countdown fires, so WinWindow runs once per run from Update.
	/// </summary>
	private bool startTimer;
	/// <summary>
	/// 1.5 from Awake; set to 0 when the countdown ends, which pins Time.timeScale at 0.
	/// </summary>
	private float timeMultiple;
	/// <summary>
	/// Score when the run began, so WinWindow can show what this round earned.
	/// </summary>
	private int scoreStart;
	
	/// <summary>
	/// ShowLANRIDOR counts wins toward every second one and is kept between 0 and 2; tutorInt 0
	/// means the tutor window has not yet been passed.
	/// </summary>
	private int ShowLANRIDOR, tutorInt;
    /// <summary>
    /// Saved car id, restored in LoadPlayerPrefs.
    /// </summary>
    private int startCarId;
    
    
    /// <summary>
    /// If the price fits the score, it pays, zeroes the price so reselecting the car is free, shows
    /// only that car, reseats the dummy and saves. For example, score 2500 and car 1 at 2000 leaves
    /// 500. A price above score does nothing.
    /// </summary>
    public void _BuyCar(int idCarInShop)
    {
        
            if (carCount[idCarInShop] <= score)
           
                {	
                	
                    carsShop.SetActive(false);
                    btnShop.SetActive(true);
                    btnStat.SetActive(true);
                    btnForce.enabled = true;
                    btnForceFillAmount.enabled = true;
                    score -= carCount[idCarInShop];
                    carCount[idCarInShop] = 0;
                    
                    foreach (var f in cars)
                        f.SetActive(false);

                    cars[idCarInShop].SetActive(true);
                    carId = idCarInShop;
                    // Must follow the carId change, since the dummy's pose tables and parent are
                    // chosen by carId.
                    DummyPosition();
                    SavePlayerPrefs();
                    
                    // change trigger for Flurry
                    LANRIDORFlurry.Instance.pSetEventKeyVal("Change car to ",idCarInShop.ToString());
                }

            
    }

    /// <summary>
    /// Same pay-and-zero pattern. It moves every car to startPos[id] and the main camera to
    /// startPosCam[id], then enables the places for that spot: id 0 enables places 0 and 1, id 1
    /// enables place 2, and id 2 enables place 3.
    /// </summary>
    public void _ChangePosition(int id)
    {
        if (score >= PositionPrice[id])
        {
            
            score -= PositionPrice[id];
            PositionPrice[id] = 0;
		
            // Every car moves, not just the active one, so a car bought later starts at the
            // current position.
            foreach (var f in cars)
                f.transform.position=startPos[id].position;
            
            Camera.main.transform.position = startPosCam[id].position;
            Camera.main.transform.rotation = startPosCam[id].rotation;
            SavePlayerPrefs();
            
            carsShop.SetActive(false);
            btnShop.SetActive(true);
            btnStat.SetActive(true);
            btnForce.enabled = true;
            btnForceFillAmount.enabled = true;
            
            // Hides all places first, so only the chosen position's places stay visible.
            foreach (var f in places)
                f.SetActive(false);

            if (id == 0)
            {
                places[0].SetActive(true);
                places[1].SetActive(true);
            }
            else if (id == 1)
                places[2].SetActive(true);
            else if (id == 2)
                places[3].SetActive(true);
            
            // change trigger for Flurry
            LANRIDORFlurry.Instance.pSetEventKeyVal("Change Position to ",id.ToString());
        }
    }

    /// <summary>
    /// Cost grows by 100 per level: level 0 costs 100 and level 3 costs 400. Update shows this cost
    /// in DummyLvlText.
    /// </summary>
    public void _UpgradeLvl()
    {
        if (score >= 100 + 100 * lvlDummy && lvlDummy < 10)
        {
            score -= 100 + 100 * lvlDummy;
            lvlDummy += 1;
            SavePlayerPrefs();
        }
    }

    public void _SetActivePosesWindow()
    {
        foreach (var f in posesWindows)
            f.SetActive(false);
        // posesWindows is indexed by car, one window per car.
        posesWindows[carId].SetActive(true);
    }

    /// <summary>
    /// Spawns the image for bone id under BreakInfo at sibling index 0, so the newest entry comes
    /// first in layout order.
    /// </summary>
    public void _breakBoneInfo(int id)
    {
        var go = Instantiate(breakImage[id]);
        go.transform.parent = BreakInfo;
        go.transform.SetSiblingIndex(0);
    }

    public void _SelectPlace(int id)
    {
        selectedPlaceId = id;
    }

    /// <summary>
    /// Pays and zeroes the price, then replaces whatever obstacle sits at selectedPlaceId with a
    /// new copy placed at that place's position.
    /// </summary>
    public void _CreateObstacle(int id)
    {
        if (score >= obstaclesCount[id])
        {
            obstaclesShop.SetActive(false);
            btnShop.SetActive(true);
            btnStat.SetActive(true);
            btnForce.enabled = true;
            btnForceFillAmount.enabled = true;
            
            score -= obstaclesCount[id];
            obstaclesCount[id] = 0;
            
            // The ObsId marker is how the previous obstacle at this place is found, which keeps
            // one obstacle per place.
            if (places[selectedPlaceId].GetComponentInChildren<ObsId>())
                Destroy(places[selectedPlaceId].GetComponentInChildren<ObsId>().gameObject);
            var go = Instantiate(obstacles[id]);
            go.transform.parent = places[selectedPlaceId].transform;
            go.transform.position = places[selectedPlaceId].transform.position;

            // Marks the new copy so a later _CreateObstacle or _ClearPlace can find and remove it.
            go.AddComponent<ObsId>();
            SavePlayerPrefs();
            
            // change trigger for Flurry
            LANRIDORFlurry.Instance.pSetEventKeyVal("Change obstacle to ",id.ToString());
        }
    }

    /// <summary>
    /// Removes the obstacle at the selected place without giving back its price, then closes the
    /// obstacle shop.
    /// </summary>
    public void _ClearPlace()
    {
        if (places[selectedPlaceId].GetComponentInChildren<ObsId>())
            Destroy(places[selectedPlaceId].GetComponentInChildren<ObsId>().gameObject);
        obstaclesShop.SetActive(false);
        btnShop.SetActive(true);
        btnStat.SetActive(true);
        btnForceFillAmount.enabled = true;
        btnForce.enabled = true;
    }

    /// <summary>
    /// Pays and zeroes the pose price, then reseats the dummy in pose id on the current car.
    /// </summary>
    public void _ChangeDummyPos(int id)
    {
        if (score >= poseCount[id])
        {
            carsShop.SetActive(false);
            btnShop.SetActive(true);
            btnStat.SetActive(true);
            btnForceFillAmount.enabled = true;
            btnForce.enabled = true;
            
            score -= poseCount[id];
            poseCount[id] = 0;
           
            dummyPosId = id;
            DummyPosition();
            
            // change trigger for Flurry
            LANRIDORFlurry.Instance.pSetEventKeyVal("Change dummy position to ",dummyPosId.ToString());
            
            SavePlayerPrefs();
        }
    }

    /// <summary>
    /// Frees the dummy from the car, records scoreStart and enables the camera script. It sets gas
    /// from the meter (0.7 gives 2.1) and hides the obstacle selector. Every bone is then joined to
    /// the car's Rigidbody by a limited ConfigurableJoint that breaks at 1000 force or torque.
    /// Bones with a CharacterJoint get a break limit of 7000, so the dummy tears from the car well
    /// before it tears apart.
    /// </summary>
    public void _StartGame()
    {
        // Without unparenting, the dummy would keep moving as the car's child; from here on only
        // the joints hold it.
        dummyBody.transform.parent = null;
        scoreStart = score;
        GameStarted = true;
        Camera.main.GetComponent<CameraSusla>().enabled = true;
        gas.GetComponent<RCCUIController>().input = forceAmount*3;
        obsSelecter.GetComponent<Canvas>().enabled = false;
        
        foreach (var f in dummyBody.GetComponent<DummyPosManager>().bonesGroup)
        {
            f.AddComponent<ConfigurableJoint>();
            f.GetComponent<ConfigurableJoint>().connectedBody = cars[carId].GetComponent<Rigidbody>();
            f.GetComponent<ConfigurableJoint>().xMotion = ConfigurableJointMotion.Limited;
            f.GetComponent<ConfigurableJoint>().yMotion = ConfigurableJointMotion.Limited;
            f.GetComponent<ConfigurableJoint>().zMotion = ConfigurableJointMotion.Limited;
            f.GetComponent<ConfigurableJoint>().angularXMotion = ConfigurableJointMotion.Limited;
            f.GetComponent<ConfigurableJoint>().angularYMotion = ConfigurableJointMotion.Limited;
            f.GetComponent<ConfigurableJoint>().angularZMotion = ConfigurableJointMotion.Limited;
            f.GetComponent<ConfigurableJoint>().breakForce = 1000;
            f.GetComponent<ConfigurableJoint>().breakTorque = 1000;
        }

        foreach (var f in dummyBody.GetComponent<DummyPosManager>().bonesGroup)
            if (f.GetComponent<CharacterJoint>())
            {
                f.GetComponent<CharacterJoint>().breakForce = 7000;
                f.GetComponent<CharacterJoint>().breakTorque = 7000;
            }
    }

    /// <summary>
    /// Freezes time and loads scene index 1.
    /// </summary>
    public void _Restart()

    {
        Time.timeScale = 0;
        Application.LoadLevel(1);
    }
    
    /// <summary>
    /// Freezes time and loads scene index 0.
    /// </summary>
    public void _Menu()
    {
        Time.timeScale = 0;
        Application.LoadLevel(0);
    }


	/// <summary>
	/// Reads each price with its first-run default; items defaulting to 0 are owned from the start.
	/// Score and lvlDummy default to 0. It ends by showing the saved car and seating the dummy. It
	/// must run before Start, which reads tutorInt.
	/// </summary>
	public void LoadPlayerPrefs()
	{
		carCount[0] = PlayerPrefs.GetInt("Car_" + 0, 0);
		carCount[1] = PlayerPrefs.GetInt("Car_" + 1, 2000);
		carCount[2] = PlayerPrefs.GetInt("Car_" + 2, 6000);

		obstaclesCount[0] = PlayerPrefs.GetInt("Obstacle_" + 0, 0);
		obstaclesCount[1] = PlayerPrefs.GetInt("Obstacle_" + 1, 0);
		obstaclesCount[2] = PlayerPrefs.GetInt("Obstacle_" + 2, 500);
		obstaclesCount[3] = PlayerPrefs.GetInt("Obstacle_" + 3, 500);
		obstaclesCount[4] = PlayerPrefs.GetInt("Obstacle_" + 4, 1000);
		obstaclesCount[5] = PlayerPrefs.GetInt("Obstacle_" + 5, 2000);
		obstaclesCount[6] = PlayerPrefs.GetInt("Obstacle_" + 6, 2000);

		poseCount[0] = PlayerPrefs.GetInt("Pose_" + 0, 0);
		poseCount[1] = PlayerPrefs.GetInt("Pose_" + 1, 1000);
        poseCount[2] = PlayerPrefs.GetInt("Pose_" + 2, 2000);

        PositionPrice[0] = PlayerPrefs.GetInt("PositionPrice_" + 0, 0);
        PositionPrice[1] = PlayerPrefs.GetInt("PositionPrice_" + 1, 1000);
        PositionPrice[2] = PlayerPrefs.GetInt("PositionPrice_" + 2, 3000);
		score = PlayerPrefs.GetInt("score");
		lvlDummy = PlayerPrefs.GetInt("lvlDummy");
		
		ShowLANRIDOR=PlayerPrefs.GetInt("ShowLANRIDOR", 0);
        // Keeps the win counter in range if a stored value is larger.
        if(ShowLANRIDOR>2)
	        ShowLANRIDOR = 0;
		tutorInt = PlayerPrefs.GetInt("tutorInt", 0);
        startCarId = PlayerPrefs.GetInt("startCarId");

        foreach (var f in cars)
            f.SetActive(false);
        cars[startCarId].SetActive(true);
        carId = startCarId;
        DummyPosition();
	}

	/// <summary>
	/// Sets tutorInt to 1, so any purchase, upgrade or win marks the tutor window as passed. It
	/// writes each price array over its full length under the keys LoadPlayerPrefs reads, and
	/// stores carId as startCarId so the current car returns on the next load.
	/// </summary>
	public void SavePlayerPrefs()
	{
		tutorInt = 1;				
        for (int i = 0; i < PositionPrice.Length; i++)
            PlayerPrefs.SetInt("PositionPrice_" + i, PositionPrice[i]);
        for (int i = 0; i < carCount.Length; i++)
			PlayerPrefs.SetInt("Car_" + i, carCount[i]);
		for (int i = 0; i < obstaclesCount.Length; i++)
			PlayerPrefs.SetInt("Obstacle_" + i, obstaclesCount[i]);
		for (int i = 0; i < poseCount.Length; i++)
			PlayerPrefs.SetInt("Pose_" + i, poseCount[i]);
		PlayerPrefs.SetInt("score",score);
		PlayerPrefs.SetInt("tutorInt",tutorInt);
		PlayerPrefs.SetInt("lvlDummy",lvlDummy);
        PlayerPrefs.SetInt("startCarId", carId);
		PlayerPrefs.Save();
	}
    void Awake()
    {
      LoadPlayerPrefs();
	    // Time stays frozen until a run starts and Update sets Time.timeScale from the slider.
	    Time.timeScale = 0;
        timeMultiple = 1.5f;        
    }

    void Start()
    {
	    if (tutorInt == 0)
		    tutorWindow.SetActive(true);
        currentHealth = maxHealth;
        Camera.main.GetComponent<CameraSusla>().target = dummyCam.transform;
        // One physics step per 0.005 s of game time, which is 200 per second.
        Time.fixedDeltaTime = 0.005f;
        DummyPosition();
        
       // Position 0 defaults to price 0, so this seats the car there at no cost.
       _ChangePosition(0);
    }

    /// <summary>
    /// Every second call resets the counter and calls GBNHZshow.Instance.ShowNow(). The reward is
    /// the percent broken, floored after three multipliers. For example, with 60% broken, car 1,
    /// pose 2 and level 7: 60 × 1.1 × 1.2 × 2 = 158.4, which gives 158.
    /// </summary>
    public void WinWindow()
	{
        ShowLANRIDOR++;
        
        if (ShowLANRIDOR == 2)
        {
	        ShowLANRIDOR = 0;
	        GBNHZshow.Instance.ShowNow();
		}
        
        PlayerPrefs.SetInt("ShowLANRIDOR",ShowLANRIDOR);
        
		// fillAmount runs from 0 to 1, so full health gives 0% and empty health gives 100%.
		float procent = 100 - amountHealth.fillAmount * 100;
		procentBroken.text = Mathf.FloorToInt(procent).ToString() + "%";
		winAmount.fillAmount = amountHealth.fillAmount;
		score += Mathf.FloorToInt(procent * (1 + carId / 10f) * (1 + dummyPosId / 10f) * (1 + lvlDummy / 7f));

		// Shows the gain since _StartGame.
		scoreTextEndRound.text = (score - scoreStart).ToString();

		win.SetActive(true);
        GameWindow.SetActive(false);
        SavePlayerPrefs();
        
        // change trigger for Flurry
        LANRIDORFlurry.Instance.pSetEventKeyVal("Player Win with score =",score.ToString());
    }

    /// <summary>
    /// Parents the dummy to the current car and sets its position and first 11 bone angles from
    /// tables holding three poses per car. The index is dummyPosId + carId × 3, so car 2, pose 1
    /// reads entry 7. It then reconnects jointBones to that car's Rigidbody.
    /// </summary>
    public void DummyPosition()
    {
        dummyBody.transform.parent = cars[carId].transform;
        dummyBody.transform.localPosition = dummyBody.GetComponent<DummyPosManager>().DummyPos[dummyPosId + carId * 3];
        // The count is fixed at 11, so bonesGroup and each boneRotation need at least 11 entries.
        for (int i = 0; i < 11; i++)
        {
            dummyBody.GetComponent<DummyPosManager>().bonesGroup[i].transform.localEulerAngles = dummyBody.GetComponent<DummyPosManager>().mBounes[dummyPosId + carId * 3].boneRotation[i];
        }
        foreach (var J in dummyBody.GetComponent<DummyPosManager>().jointBones)
            J.connectedBody = cars[carId].GetComponent<Rigidbody>();
    }
    void Update()
    {
        scoreText.text = score.ToString();
        if (GameStarted)
        {
            // A slider value of 0.5 gives a time scale of 0.75; after the countdown, timeMultiple
            // 0 keeps it at 0.
            Time.timeScale = timeSlider.value * timeMultiple;
            amountHealth.fillAmount = currentHealth / maxHealth;
            if (timerForEnd > 0 && !startTimer)
            {
                TimeText.gameObject.SetActive(true);
                // Counts in unscaled time, so slow motion from the slider doesn't stretch the
                // countdown; 2.3 seconds left displays as 3.
                timerForEnd -= Time.unscaledDeltaTime;
                TimeText.text = Mathf.CeilToInt(timerForEnd).ToString();
                // On reaching zero it hides the timer, freezes time, opens the win window and
                // latches startTimer.
                if (timerForEnd <= 0)
                {
                    TimeText.gameObject.SetActive(false);
                    timeMultiple = 0;
                    WinWindow();
                    startTimer = true;
                }
            }
        }
        else
        {
            DummyLvlText.text = (100 + 100 * lvlDummy).ToString();
            dummyResisImage.fillAmount = lvlDummy / 10f;
            // The labels are offset by one: poseCountText[0] shows pose 1, and pose 0 and car 0
            // get no label here.
            if (poseCount[1] > 0)
                poseCountText[0].text = poseCount[1].ToString();
            else
                poseCountText[0].text = "BOUGHT";
            if (poseCount[2] > 0)
                poseCountText[1].text = poseCount[2].ToString();
            else
                poseCountText[1].text = "BOUGHT";
            if (carCount[1] > 0)
                carsCountText[1].text = carCount[1].ToString();
            else
                carsCountText[1].text = "BOUGHT";
            if (carCount[2] > 0)
                carsCountText[2].text = carCount[2].ToString();
            else
                carsCountText[2].text = "BOUGHT";

            // Ping-pongs the meter; with forceFactor 1 it crosses 0.2 to 1.2 in about a second. It
            // turns only after crossing a bound, so it can overshoot by one frame's step.
            if (!isDown)
            {
                forceAmount += Time.unscaledDeltaTime * forceFactor;
                if (forceAmount >= 1.2f)
                    isDown = !isDown;
            }
            else
            {
                forceAmount -= Time.unscaledDeltaTime * forceFactor;
                if (forceAmount <= 0.2f)
                    isDown = !isDown;
            }

            // Shifts the range to about 0 to 1 for the fill image.
            amountForce.fillAmount = forceAmount - 0.2f;
            if (obstaclesCount[0] > 0)
                obstaclesCountText[0].text = obstaclesCount[0].ToString();
            else
                obstaclesCountText[0].text = "BOUGHT";
            if (obstaclesCount[1] > 0)
                obstaclesCountText[1].text = obstaclesCount[1].ToString();
            else
                obstaclesCountText[1].text = "BOUGHT";
            if (obstaclesCount[2] > 0)
                obstaclesCountText[2].text = obstaclesCount[2].ToString();
            else
                obstaclesCountText[2].text = "BOUGHT";
            if (obstaclesCount[3] > 0)
                obstaclesCountText[3].text = obstaclesCount[3].ToString();
            else
                obstaclesCountText[3].text = "BOUGHT";
            if (obstaclesCount[4] > 0)
                obstaclesCountText[4].text = obstaclesCount[4].ToString();
            else
                obstaclesCountText[4].text = "BOUGHT";
            if (obstaclesCount[5] > 0)
                obstaclesCountText[5].text = obstaclesCount[5].ToString();
            else
                obstaclesCountText[5].text = "BOUGHT";
            if (obstaclesCount[6] > 0)
                obstaclesCountText[6].text = obstaclesCount[6].ToString();
            else
                obstaclesCountText[6].text = "BOUGHT";
            if (PositionPrice[0] > 0)
                positionPriceText[0].text = PositionPrice[0].ToString();
            else
                positionPriceText[0].text = "BOUGHT";
            if (PositionPrice[1] > 0)
                positionPriceText[1].text = PositionPrice[1].ToString();
            else
                positionPriceText[1].text = "BOUGHT";
            if (PositionPrice[2] > 0)
                positionPriceText[2].text = PositionPrice[2].ToString();
            else
                positionPriceText[2].text = "BOUGHT";
        }
    }


    public void SelectPlace(int id)
    {
        placeId = id;
    }

    /// <summary>
    /// Shows one of the obstacles held in the obstacles array and moves it to the place picked by
    /// SelectPlace. This differs from _CreateObstacle, which spawns copies at selectedPlaceId.
    /// </summary>
    public void ChangeObstacles(int id)
    {
        foreach (var f in obstacles)
            f.SetActive(false);

        obstacles[id].SetActive(true);
        obstacles[id].transform.position = places[placeId].transform.position;
        obstacles[id].transform.rotation = places[placeId].transform.rotation;
    }
}
