/*
 * Runs the player for one scene: speed and time-scale ramps, jumping, the bird flight, collisions,
 * score, achievements and the death screen. Static flags such as died, special, paused,
 * jumpAllowed and the speed flags are shared with Indicator, BackgroundsAll and Obstacles, and
 * Start resets them on each load because statics outlive a scene. Update adjusts speeds, adds
 * distance, then sends input either to SpecialMode during the bird flight or to JumpCheck.
 * LateUpdate fires the intro events. The flight is a chain of Invoke calls from the BirdSpecial
 * trigger through to the landing in SpecialMode, FinishFlight and JumpAnimationFix.
 */
using UnityEngine;
using Idnet;

public class JumpAndCollision : MonoBehaviour {

    /// <summary>
    /// Vertical speed in units per second; JumpCheck and SpecialMode turn it into movement by
    /// multiplying by deltaTime, and positive means up.
    /// </summary>
    private float jumpValue;
    private float jumpForce = 6.7f;
    public static bool died = false;
    public bool grounded = true;
    /// <summary>
    /// Set when the button is released in mid-air; if the button is held again on the landing
    /// frame, JumpCheck starts the next jump without a new press.
    /// </summary>
    private bool contJump;
    private bool ghostUp;
    private GameObject ray;
    /// <summary>
    /// Granted by an ExtraJump pickup; it lets one jump start while airborne and is cleared as soon
    /// as that jump begins.
    /// </summary>
    private bool secondJump;

    //specialBird stuff
    public static bool jumpAllowed = false;
    private GameObject birdObj;
    private bool allowBirdMovement;
    private bool endBirdFlight;
    private GameObject feathers;
    /// <summary>
    /// 999 means the glide height has not been measured yet; SpecialMode measures it once per
    /// landing and puts 999 back afterwards.
    /// </summary>
    private float distance = 999f;
    private float flightDuration = 15f;
    public GameObject carrierPrefab;
    private GameObject carrierObj;
    public static Vector3 carrierStartPos;

    //Score
    public static bool special = false;
    /// <summary>
    /// Grows by 7.25 per second of scaled time, so the score rises faster as Time.timeScale climbs.
    /// </summary>
    public static float distanceForScore;
    private TextMesh scoreText;

    //Sounds
    private bool trig1;
    private bool trig2;
    private bool trig3;

    //EndGame
    public GameObject dieMenu;
    private bool createdRecordSign;
    public GameObject recordSignPrefab;
    private GameObject recordSign;
    public static bool continued;

    //Speed
    public static bool speedUp;
    public static bool slowDown; 
    public static bool slowDown2; 

    //Backgrounds last
    public GameObject objectsToBeDeletedPrefab;
    private GameObject objectsToBeDeleted;
    private GameObject birdContainer;

    //Time
    public static float[] timesForBtns = new float[3];

    //Tutorial
    public static bool paused = false;

    //Audio
    public static float volume = 1f;

    //achievements
    private bool ach1, ach2, ach3, ach4, ach6, ach7, ach8;
    public GameObject achPrefab;
    private GameObject achGO;
    public Sprite ach1S, ach2S, ach3S, ach4S, ach6S, ach7S, ach8S;
    private int numberOfDeaths;
    /// <summary>
    /// Static and only ever incremented, so each new achievement popup gets a higher sorting order
    /// and draws above the earlier ones.
    /// </summary>
    public static int achSortingLayer = 0;

    public GameObject y8_logo;

	public static float timeSinceLoad = 0f;

    void Awake()
    {
        Application.targetFrameRate = 60;
    }

    void Start ()
    {

        // The death count is kept across sessions under "Died" and drives the ten-deaths
        // achievement in OnTriggerEnter2D.
        if (PlayerPrefs.HasKey("Died"))
        {
            numberOfDeaths = PlayerPrefs.GetInt("Died");
        }
        else
        {
            numberOfDeaths = 0;
        }

		timeSinceLoad = 0f;

        ray = GameObject.Find("Ray");
        feathers = GameObject.Find("Feathers");

        carrierObj = Instantiate(carrierPrefab, new Vector3(-11.94f, -1.27f, 0f), carrierPrefab.transform.rotation) as GameObject;

        objectsToBeDeleted = Instantiate(objectsToBeDeletedPrefab, Vector2.zero, objectsToBeDeletedPrefab.transform.rotation) as GameObject;
        objectsToBeDeleted.name = "ObjectsToBeDeleted";

        Camera.main.GetComponent<TutTexts>().text1GO = GameObject.Find("tut1Text");
        Camera.main.GetComponent<TutTexts>().text2GO = GameObject.Find("tut2Text");
        Camera.main.GetComponent<TutTexts>().text3GO = GameObject.Find("tut3Text");
        Camera.main.GetComponent<TutTexts>().text4GO = GameObject.Find("tut4Text");

        scoreText = GameObject.Find("score").GetComponent<TextMesh>();

        // The Indicator is added at runtime, so its Start, which builds the hidden end-game menu,
        // runs only after this point.
        Camera.main.gameObject.AddComponent<Indicator>();

        died = false;
        paused = false;
        MainMenu.Reshuffle();
        jumpAllowed = false;
        speedUp = false;
        slowDown = false;
        continued = false;
        // The carrier's spawn point is saved before anything can move it.
        carrierStartPos = carrierObj.transform.position;
        special = false;
        distanceForScore = 0;
        Time.timeScale = 1;

        scoreText.text = string.Empty;

        birdContainer = new GameObject("BirdContainer");
    }

    void Update ()
    {
		timeSinceLoad += Time.deltaTime;

        // Steps are per frame, not per second; at the 60 fps target, going from 0.5 to 1 takes
        // about 17 frames, or roughly 0.28 s.
        if (speedUp)
        {
            BackgroundsAll.multiplier += 0.03f;
            if (BackgroundsAll.multiplier >= 1)
            {
                BackgroundsAll.multiplier = 1;
                speedUp = false;
            }
        }
        if (slowDown)
        {
            BackgroundsAll.multiplier -= 0.03f;
            if (BackgroundsAll.multiplier <= 0.5f)
            {
                BackgroundsAll.multiplier = 0.5f;
                slowDown = false;
            }
        }
        // Brings a raised time scale back down by 0.03 per frame and stops at exactly 1.
        if (slowDown2)
        {
            Time.timeScale -= 0.03f;
            if (Time.timeScale <= 1f)
            {
                slowDown2 = false;
                Time.timeScale = 1f;
            }
        }

        if (BackgroundsAll.go && Obstacles.tutorialDone && !Indicator.endGame && !paused)
        {
            if (!continued)
            {
                // deltaTime is already scaled, so deltaTime/timeScale is real time and the rate is
                // 1/240 per real second with levelLength 120; going from 1 to the 1.5 cap takes
                // about 120 s. After a continue the rate is 1.1 times higher and the cap is 1.75.
                Time.timeScale += Time.deltaTime / (Time.timeScale * Indicator.levelLength * 2f);
                Time.timeScale = Mathf.Clamp(Time.timeScale, 0, 1.5f);
            }
            else
            {
                Time.timeScale += Time.deltaTime / (Time.timeScale * Indicator.levelLength * 2f) * 1.1f;
                Time.timeScale = Mathf.Clamp(Time.timeScale, 0, 1.75f);
            }
        }

        if (BackgroundsAll.go && Obstacles.tutorialDone && !Indicator.waitingForChoice)
        {
            distanceForScore += 5 * Time.deltaTime * 1.45f;

            // Each threshold is handled once per session through the ach flags. The popup and
            // PlayerPrefs key appear only the first time ever, but UnlockAch is called again in
            // every session that crosses the threshold.
            if (distanceForScore > 50 && !ach1)
            {
                if (!PlayerPrefs.HasKey("Ach1"))
                {
                    achGO = Instantiate(achPrefab, new Vector2(0f, -7f), Quaternion.identity) as GameObject;
                    achGO.GetComponent<SpriteRenderer>().sprite = ach1S;
                    PlayerPrefs.SetInt("Ach1", 1);
                    achSortingLayer++;
                    achGO.GetComponent<SpriteRenderer>().sortingOrder = achSortingLayer;
                }
                ach1 = true;
                UnlockAch("50m", "ACHIEVEMENT_KEY_50M");
            }
            if (distanceForScore > 200 && !ach2)
            {
                if (!PlayerPrefs.HasKey("Ach2"))
                {
                    achGO = Instantiate(achPrefab, new Vector2(0f, -7f), Quaternion.identity) as GameObject;
                    achGO.GetComponent<SpriteRenderer>().sprite = ach2S;
                    PlayerPrefs.SetInt("Ach2", 1);
                    achSortingLayer++;
                    achGO.GetComponent<SpriteRenderer>().sortingOrder = achSortingLayer;
                }
                ach2 = true;
                UnlockAch("200m", "ACHIEVEMENT_KEY_200M");

            }
            if (distanceForScore > 500 && !ach3)
            {
                if (!PlayerPrefs.HasKey("Ach3"))
                {
                    achGO = Instantiate(achPrefab, new Vector2(0f, -7f), Quaternion.identity) as GameObject;
                    achGO.GetComponent<SpriteRenderer>().sprite = ach3S;
                    PlayerPrefs.SetInt("Ach3", 1);
                    achSortingLayer++;
                    achGO.GetComponent<SpriteRenderer>().sortingOrder = achSortingLayer;
                }
                ach3 = true;
                UnlockAch("500m", "ACHIEVEMENT_KEY_500M");

            }
            if (distanceForScore > 1000 && !ach4)
            {
                if (!PlayerPrefs.HasKey("Ach4"))
                {
                    achGO = Instantiate(achPrefab, new Vector2(0f, -7f), Quaternion.identity) as GameObject;
                    achGO.GetComponent<SpriteRenderer>().sprite = ach4S;
                    PlayerPrefs.SetInt("Ach4", 1);
                    achSortingLayer++;
                    achGO.GetComponent<SpriteRenderer>().sortingOrder = achSortingLayer;
                }
                ach4 = true;
                UnlockAch("1000m", "ACHIEVEMENT_KEY_1000M");
            }
        }

        // A zero distance is skipped, so the text stays empty until scoring starts, and the text
        // stops updating once the end-game scene flag is set.
        if (distanceForScore != 0 && scoreText != null && !EndGame.endGameScene)
        {
            scoreText.text = Mathf.Round(distanceForScore) + "m";
        }

        // Spawns a frozen record sign once per session when the score gets within 25 of a stored
        // best; with no best stored yet, no sign is created.
        if ((PlayerPrefs.HasKey("BestScore") && !createdRecordSign && distanceForScore > PlayerPrefs.GetFloat("BestScore") - 25))
        {
            createdRecordSign = true;
            recordSign = Instantiate(recordSignPrefab, new Vector3(12f, 6f, 0f), recordSignPrefab.transform.rotation) as GameObject;
            recordSign.GetComponent<Animator>().speed = 0;
            recordSign.transform.parent = GameObject.Find("ObjectsToBeDeleted").transform;
        }

        // During the end-game choice neither the flight nor the normal jump input runs.
        if (special)
        {
            SpecialMode();
        }
        else if (!Indicator.waitingForChoice)
        {
            JumpCheck();
        }

        // Used after death or on the tarzannn0001 frame to float the sprite up at 5 units per
        // scaled second.
        if (ghostUp)
        {
            transform.Translate(0f, 5f * Time.deltaTime, 0);
        }
	}


    void LateUpdate()
    {
        // Each intro event fires once, on either its animation frame or a fallback time. At 0.45 s
        // the camera shakes and the fall sound plays; at 2.09 s scrolling starts; at 2.24 s the
        // player is placed and jumping is enabled.
        if (GetComponent<SpriteRenderer>().sprite.name == "junglemann0001" || timeSinceLoad >= 2.24f)
        {
            if (!trig1)
            {
                trig1 = true;
                transform.position = new Vector3(-5.12f, -1.98f, 0f);
                if (!Obstacles.tutorialDone)
                {
                    TutTexts.text1 = true;
                    Obstacles.tutStage = 1;
                    Invoke("TutStage2", 4f);
                }
                jumpAllowed = true;
                Camera.main.GetComponent<Obstacles>().tutBtn.GetComponent<Animator>().SetTrigger("go");
            }
        }
        if (GetComponent<SpriteRenderer>().sprite.name == "myFall0064" || timeSinceLoad >= 2.09f)
        {
            if (!trig2)
            {
                trig2 = true;
                BackgroundsAll.go = true;
                BackgroundsAll.multiplier = 1f;
            }
        }
        if (GetComponent<SpriteRenderer>().sprite.name == "myFall0015" || timeSinceLoad >= 0.45f)
        {
            if (!trig3)
            {
                trig3 = true;
                CameraShake.shakeAmount = 0.7f;
                GameObject.Find("Sounds").GetComponent<Sounds>().FallDown();
            }
        }
        if (GetComponent<SpriteRenderer>().sprite.name == "tarzannn0001")
        {
            ghostUp = true;
            ray.SetActive(true);
        }
        // The null check matters because the collider is destroyed once and later frames must not
        // try again.
        if (timeSinceLoad >= 1.9f && Camera.main.GetComponent<Obstacles>().tutBtn.GetComponent<BoxCollider2D>()!=null)
        {
            Destroy(Camera.main.GetComponent<Obstacles>().tutBtn.GetComponent<BoxCollider2D>());
        }
    }

	void TutStage2()
	{
		Obstacles.tutStage = 2;
	}

    void JumpCheck()
    {
        // A jump can start only when grounded or holding an extra jump, and only while jumpAllowed
        // is true.
        if (grounded || secondJump)
        {
            if (jumpAllowed)
            {
                if (MouseDown() || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.UpArrow) || (contJump && (Mouse() || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow))))
                {
                    secondJump = false;
                    grounded = false;
                    jumpValue = jumpForce;
                    GetComponent<Animator>().SetTrigger("jump");
                    GameObject.Find("Sounds").GetComponent<Sounds>().Jump();
                }
                contJump = false;
            }
        }
        if (!grounded)
        {
            // Holding adds 23 per second while speed is above 3 against 29.3 of gravity, a net
            // loss of 6.3. From 6.7 a held jump keeps that boost for about 0.59 s; a tap loses it
            // after about 0.13 s.
            if (Mouse() || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow))
            {
                if (jumpValue > 3)
                {
                    jumpValue += 23f * Time.deltaTime;
                }
            }
            jumpValue -= 29.3f * Time.deltaTime;
        }

        if (MouseUp() || Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.UpArrow))
        {
            if (!grounded)
            {
                contJump = true;
            }
        }

        // After death the body stops moving, leaving only the ghost float.
        if (!died)
        {
            transform.Translate(0f, jumpValue * Time.deltaTime, 0f);
        }

        // The ground is y -2. A landing counts only when falling faster than 1, so a jump starting
        // near the ground is not grounded again at once; any touch still clamps the position and
        // zeroes the speed.
        if (transform.position.y < -2f)
        {
            if (jumpValue < -1)
            {
                GetComponent<Animator>().SetTrigger("jumpStop");
                grounded = true;
            }
            jumpValue = 0;
            transform.position = new Vector3(transform.position.x, -2, 0);
        }

    }

    void SpecialMode()
    {
        // Holding accelerates up at 10 per second squared, releasing accelerates down. The tilt is
        // half of atan(v/5) in degrees: at v = 5 that is 45 / 2 = 22.5 degrees.
        if (allowBirdMovement && Time.timeScale != 0)
        {
            if ((Mouse() || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow)) && !died)
            {
                jumpValue += 10f * Time.deltaTime;
            }
            else
            {
                jumpValue -= 10f * Time.deltaTime;
            }
            transform.position = new Vector3(transform.position.x, transform.position.y + jumpValue * Time.deltaTime, transform.position.z);
            transform.eulerAngles = new Vector3(0f, 0f, (Mathf.Atan(jumpValue / 5f) * 180 / Mathf.PI) * .5f);

        }

        // Leaving the band from -2.3 to 5 kills the bird; the died check makes this run once.
        if (transform.position.y > 5f || transform.position.y < -2.3f)
        {
            if (!died)
            {
                GameObject.Find("Sounds").GetComponent<Sounds>().Death();
                GetComponent<Animator>().SetTrigger("birdDie");
                Invoke("ReloadScene", 0.5f);
                BackgroundsAll.go = false;
                Time.timeScale = 1f;
                died = true;
            }
        }

        // After the flight timer runs out, the bird first rises until its speed reaches zero, then
        // glides to y -1.
        if (endBirdFlight)
        {
            transform.eulerAngles = new Vector3(0f, 0f, (Mathf.Atan(jumpValue / 5f) * 180 / Mathf.PI) * .5f);
            if (jumpValue > 0f)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + jumpValue * Time.deltaTime, transform.position.z);
                jumpValue -= 10f * Time.deltaTime;
                if (jumpValue <= 0f)
                {
                    jumpValue = 0f;
                }
            }
            else
            {
                if (distance == 999)
                {
                    // Measured once at the top: from y 3, distance is 4, so the bird dives while
                    // above y 1 and eases off below it.
                    distance = transform.position.y + 1f;
                }
                if (transform.position.y > -1f+ distance / 2)
                {
                    jumpValue -= 10f * Time.deltaTime;
                    // The lower bound works out to -distance, for example -4. In the glide
                    // jumpValue only sets the tilt, because MoveTowards moves the bird at a fixed
                    // 5 units per second.
                    jumpValue = Mathf.Clamp(jumpValue, -(distance/2/5/Time.deltaTime*10f*Time.deltaTime), 10f);
                }
                else
                {
                    jumpValue += 10f * Time.deltaTime;
                }
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, -1f, 0f), 5f * Time.deltaTime);
                // MoveTowards returns the target exactly once it is within one step, so this
                // equality check is reached.
                if (transform.position == new Vector3(transform.position.x, -1f, 0f))
                {
                    endBirdFlight = false;
                    transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    distance = 999f;
                    GetComponent<Animator>().SetTrigger("land");
                    GetComponent<Animator>().applyRootMotion = false;
                    Invoke("FinishFlight", 0.567f);
                    carrierObj = Instantiate(carrierPrefab, new Vector3(-5.12f, -1f, 0f), carrierPrefab.transform.rotation) as GameObject;
                    carrierObj.GetComponent<Carrier>().go = true;
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // The collider is destroyed so no further triggers arrive. On the bird the death screen
        // follows after 0.5 s; on foot it follows after 1.5 s, with the dying effect at 0.33 s.
        if (coll.tag == "Obstacle" && !died)
        {
            GameObject.Find("Sounds").GetComponent<Sounds>().Death();          
            died = true;
            BackgroundsAll.multiplier = 0f;
            Time.timeScale = 1f;
            BackgroundsAll.go = false;
            Destroy(GetComponent<CircleCollider2D>());
            if (special)
            {
                GetComponent<Animator>().SetTrigger("birdDie");
                Invoke("ReloadScene", 0.5f);
            }
            else
            {
                GetComponent<Animator>().SetTrigger("died");
                Invoke("ReloadScene", 1.5f);
                          Invoke("DyingEffect", 0.33f);
            }
            PostScoreExampleCode();
            numberOfDeaths++;
            PlayerPrefs.SetInt("Died", numberOfDeaths);
            // The saved count is compared for equality, so this check passes only on the tenth
            // death ever.
            if (numberOfDeaths == 10 && !ach8)
            {
                if (!PlayerPrefs.HasKey("Ach8"))
                {
                    achGO = Instantiate(achPrefab, new Vector2(0f, -7f), Quaternion.identity) as GameObject;
                    achGO.GetComponent<SpriteRenderer>().sprite = ach8S;
                    PlayerPrefs.SetInt("Ach8", 1);
                    achSortingLayer++;
                    achGO.GetComponent<SpriteRenderer>().sortingOrder = achSortingLayer;
                }
                ach8 = true;
                UnlockAch("Not giving up", "ACHIEVEMENT_KEY_NOT_GIVING_UP");
                    
            }
        }
        if (coll.tag == "ExtraJump")
        {
            secondJump = true;
            Destroy(coll.gameObject);
            GameObject.Find("Sounds").GetComponent<Sounds>().Banana();
        }
        if (coll.tag == "PreventJump")
        {
            jumpAllowed = false;
            TutTexts.text6 = true;
        }

        if (coll.tag == "Zoom")
        {
            ZoomIn();
        }

        // special becomes true at once, but steering waits for JumpOnBirdFinish; until then
        // SpecialMode only checks the height band. The carrier is removed at 0.733 s and the
        // player mounts at 1.733 s.
        if (coll.tag == "BirdSpecial")
        {
            GetComponent<Animator>().SetTrigger("bird");
            GetComponent<Animator>().applyRootMotion = false;

            carrierObj.GetComponent<Carrier>().go = true;
            Invoke("JumpOnBirdFinish", 1.733f);
            Invoke("DestroyCarrier", 0.733f);
            special = true;
            Destroy(coll.gameObject);
        }

        if (coll.tag == "Hay")
        {
            coll.GetComponent<Animator>().SetTrigger("destroy");
            Obstacles.spawnTutObj = true;
            // The top bale is renamed so later lookups for "hayTop" no longer find it.
            if (coll.name == "hayMiddle")
            {
                GameObject.Find("hayTop").GetComponent<Animator>().SetTrigger("destroy");
                GameObject.Find("hayTop").name = "hayTop2";
            }
            if (GameObject.Find("tut5Text") == null)
            {
                TutTexts.text5 = true;
            }


            
        }

        // Landing on Jane turns jumping back on, zooms out after 0.5 s and removes her after 1.4
        // s.
        if (coll.tag == "Jane")
        {
            coll.GetComponent<Animator>().SetTrigger("fall");
            JaneMove.speed = 0;
            jumpAllowed = true;
            Invoke("KillJane", 1.4f);
            GameObject.Find("Sounds").GetComponent<Sounds>().JaneSigh();
            Invoke("ZoomOut", 0.5f);
        }
    }

    public void ReloadScene()
    {


        Instantiate(dieMenu, new Vector2(0f, 2.1f), dieMenu.transform.rotation);
        if (y8_logo)
        {
            y8_logo.SetActive(true);
        }
        GameObject.Find("currScore").GetComponent<TextMesh>().text = Mathf.Round(distanceForScore).ToString();
        // GetFloat returns 0 when no best is stored, so the first death with any positive score
        // becomes the best.
        if (distanceForScore > PlayerPrefs.GetFloat("BestScore"))
        {
            PlayerPrefs.SetFloat("BestScore", distanceForScore);
            recordSign = Instantiate(recordSignPrefab, new Vector3(7.35f, 10f, 0f), recordSignPrefab.transform.rotation) as GameObject;
            recordSign.GetComponent<Animator>().applyRootMotion = false;
            recordSign.transform.parent = GameObject.Find("ObjectsToBeDeleted").transform;
        }
        GameObject.Find("bestScore").GetComponent<TextMesh>().text = PlayerPrefs.GetFloat("BestScore").ToString("F0");
        Destroy(GameObject.Find("Tarzan"));

        if (timeSinceLoad < Indicator.levelLength)
        {
            // The text index is the elapsed whole seconds divided by 24 (levelLength 120 / 5); for
            // example 50 s gives 50 / 24 = 2. A full level uses index 5, so six texts are read.
            GameObject.Find("amazingText").GetComponent<SpriteRenderer>().sprite = Camera.main.GetComponent<Obstacles>().endGameTexts[(int)timeSinceLoad / ((int)Indicator.levelLength / 5)];
        }
        else
        {
            GameObject.Find("amazingText").GetComponent<SpriteRenderer>().sprite = Camera.main.GetComponent<Obstacles>().endGameTexts[5];
        }

    }

    void JumpOnBirdFinish()
    {
        GetComponent<Animator>().applyRootMotion = true;

        transform.position = new Vector3(transform.position.x, 0.85f, transform.position.z);
        allowBirdMovement = true;

        // Birds stop spawning 2 s before the flight ends, at 13 s and 15 s.
        Invoke("FlightEndTimer", flightDuration);
        Invoke("StopMakingBirds", flightDuration - 2f);
        BirdSpawner.makeBirds = true;


    }

    void DestroyCarrier()
    {
        Destroy(carrierObj);
        feathers.GetComponent<Animator>().SetTrigger("bird_hit");
        ZoomOut();
        GameObject.Find("Sounds").GetComponent<Sounds>().JumpOnBird();
    }

    void FinishFlight()
    {
        // Puts the player back on the ground lane with zero speed; JumpAnimationFix ends special
        // mode 0.2 s later.
        GetComponent<Animator>().applyRootMotion = true;

        transform.position = new Vector3(-5.12f, -1.98f, 0f);
        jumpValue = 0f;
        grounded = true;

        Camera.main.GetComponent<Obstacles>().spawnRate = 0f;

        Invoke("JumpAnimationFix", 0.2f);
    }

    void JumpAnimationFix()
    {
        special = false;
        jumpAllowed = true;

        if (!ach6)
        {
            if (!PlayerPrefs.HasKey("Ach6"))
            {
                achGO = Instantiate(achPrefab, new Vector2(0f, -7f), Quaternion.identity) as GameObject;
                achGO.GetComponent<SpriteRenderer>().sprite = ach6S;
                PlayerPrefs.SetInt("Ach6", 1);
                achSortingLayer++;
                achGO.GetComponent<SpriteRenderer>().sortingOrder = achSortingLayer;
            }
            ach6 = true;
            UnlockAch("Survive the flight", "ACHIEVEMENT_KEY_SURVIVE_THE_FLIGHT");
        }
    }

    void FlightEndTimer()
    {
        endBirdFlight = true;
        allowBirdMovement = false;
    }

    void StopMakingBirds()
    {
        BirdSpawner.makeBirds = false;
    }

    void DyingEffect()
    {
        ghostUp = true;
        ray.GetComponent<Animator>().SetTrigger("rayDown");
    }


    void ShuffleArray()
    {
        // Walks from the last slot down to slot 1 and swaps each with a slot drawn from the whole
        // array; the int Range excludes its upper bound.
        for (int i = timesForBtns.Length - 1; i > 0; i--)
        {
            float temp = timesForBtns[i];
            int randomIndex = UnityEngine.Random.Range(0, timesForBtns.Length);
            timesForBtns[i] = timesForBtns[randomIndex];
            timesForBtns[randomIndex] = temp;
        }
    }

    void KillJane()
    {
        Destroy(GameObject.Find("Jane"));
    }

    bool MouseUp()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // Touches in the top sixth of the screen are ignored, since mousePosition y counts
            // from the bottom; for a height of 600, only y below 500 counts.
            if (Input.mousePosition.y < Screen.height - Screen.height / 6f) //размер
            {
                return true;
            }
        }
        return false;
    }

    bool MouseDown()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (Input.mousePosition.y < Screen.height - Screen.height / 6f) //размер
            {
                return true;
            }
        }
        return false;
    }

    bool Mouse()
    {
        if (Input.GetMouseButton(0))
        {
            if (Input.mousePosition.y < Screen.height - Screen.height / 6f) //размер
            {
                return true;
            }
        }
        return false;
    }

    public void ZoomIn()
    {
        // CameraShake eases toward these targets; ZoomIn uses a closer size of 3.5 centred left of
        // the player, and ZoomOut returns to size 5.25.
        CameraShake.cameraZoom = true;
        CameraShake.cameraFinal = new Vector3(-3f, 0f, -10f);
        CameraShake.zoomFinal = 3.5f;
    }

    public void ZoomOut()
    {
        CameraShake.cameraZoom = true;
        CameraShake.cameraFinal = new Vector3(0, 0.91f, -10);
        CameraShake.zoomFinal = 5.25f;
    }

    static void PostScoreExampleCode()
    {
        //Make sure that the user os logged in before 
        //posting a highscore.
        if (!User.LoggedIn())
            return;
        //You can easily post a highscore. However, you must 
        //provide an Action<HighScorePostState> parameter.
        //In this example, we want nothing to happen once the 
        //post is made, so the Action parameter is left empty.
        Idnet.I.PostHighscore((int)Mathf.Round(distanceForScore), null);
    }

    private void UnlockAch(string nameAch, string code)
    {
        //Make sure that the user is up and logged in before 
        //unlocking an achievement.
        if (!User.LoggedIn())
            return;
        //Create an instance of the Achieaveemnt-class and 
        //provide the code for the achievement you want to unlock.
        AchievementUnlocker ach = new AchievementUnlocker(nameAch ,code);
        //To unlock the achievement, call the the UnlockAchivement method.
        Idnet.I.UnlockAchievement(ach, null);
    }
}
