/*
 * Times obstacle spawns: spawnTime counts while the game is going and not paused, ended or
 * special, and each time it passes spawnRate an obstacle is placed on the floor at the right
 * screen edge under obsContainer. Until tutorialDone is set, tutStage spawns three fixed hay
 * obstacles instead. spawnTime2, reset at each spawn, starts the final walk during the level end.
 * obsMax grows on a self-rescheduling Invoke, and RestartGame rebuilds the scene objects and
 * resets this state; rightEdge is also read by BirdSpawner.
 */
using UnityEngine;
using Idnet;
using System;

public class Obstacles : MonoBehaviour {
	
	public GameObject[] prefabs;
	public float[] sizes;
	public float spawnRate;
	public float spawnTime;
	public float spawnTime2;
	public static int obsMax = 6;
	
	GameObject obs;
	public static Vector3 rightEdge;
	float floorTop = -2.55f;

	public GameObject obsContainer;

	int ran;

	public static bool tutorialDone;
	public GameObject hayPrefab;
	public GameObject hayPrefab2;
	public GameObject hayPrefab3;

	public static int tutStage;
	public static bool spawnTutObj;

	public TextMesh tutText;
	public GameObject indicator;
	public GameObject scoreText;

	public static float endGameDis;
	bool finalEnd;

	public GameObject tutBtn;

	public GameObject monkeyPrefab, vine;
	GameObject monkey;

	public GameObject tarzan;
	public GameObject indicator2;
	GameObject tarzanGO;
	GameObject indicatorGO;

	public GameObject endGameMenuPrefab;
	public Sprite[] endGameTexts;

	float chanceForBird;
	float timeForIncrease;


	// Use this for initialization
	void Start () {
		obsMax = 6;

		// obsMax gains one choice per twentieth of the level length, e.g. every 5 seconds for a
		// length of 100.
		timeForIncrease = Indicator.levelLength / 20f;

		Invoke("IncreaseObstacles", timeForIncrease);

		endGameDis = 0;

		tutStage = 0;
		spawnTutObj = true;

		rightEdge = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height,Camera.main.nearClipPlane));

		// A saved Tutorial key means the tutorial was finished before, so regular spawning starts
		// at once and the HUD objects show.
		if(PlayerPrefs.HasKey("Tutorial")){
			tutorialDone = true;

			indicator.SetActive(true);
			scoreText.SetActive (true);

			tutBtn.SetActive(true);

		}


	}
	
	// Update is called once per frame
	void Update () {

		if(BackgroundsAll.go && !JumpAndCollision.special && !Indicator.endGame && !JumpAndCollision.paused){
			spawnTime += Time.deltaTime;
		}
		if(!finalEnd && !JumpAndCollision.died && !JumpAndCollision.paused){
			spawnTime2 += Time.deltaTime;
		}

		// Each tutorial stage spawns its hay once and advances on the next timeout; stage 2 jumps
		// straight to stage 4, and since spawnTime still exceeds spawnRate, the stage-4 block
		// below spawns hayPrefab2 in this same frame.
		if (spawnTime > spawnRate && tutStage == 2){
			
			if (spawnTutObj){
				spawnTutObj = false;
				spawnTime = 0;
				
				obs = Instantiate(hayPrefab, new Vector3(rightEdge.x, floorTop, 0), hayPrefab.transform.rotation) as GameObject;
				spawnRate = 5.5f;

				obs.transform.parent = obsContainer.transform;

			}else{
				tutStage = 3;
				TutStage4();
			}


		}
		if (spawnTime > spawnRate && tutStage == 4){
			
			if (spawnTutObj){
				spawnTutObj = false;
				spawnTime = 0;
				
				obs = Instantiate(hayPrefab2, new Vector3(rightEdge.x, floorTop, 0), hayPrefab2.transform.rotation) as GameObject;
				spawnRate = 4.5f;
				
				obs.transform.parent = obsContainer.transform;
				
			}else{
				TutTexts.text3 = true;
				tutStage = 5;
				Invoke("TutStage6", 2);
				
			}
			
			
		}
		if (spawnTime > spawnRate && tutStage == 6){
			
			if (spawnTutObj){
				spawnTutObj = false;
				spawnTime = 0;
				
				obs = Instantiate(hayPrefab3, new Vector3(rightEdge.x, floorTop, 0), hayPrefab3.transform.rotation) as GameObject;
				spawnRate = 4.5f;
				
				obs.transform.parent = obsContainer.transform;

				
			}else{
				// Saving the Tutorial key makes Start skip the tutorial next time, and
				// tutorialDone lets the regular block below spawn in this same frame.
				tutText.text = "";
				tutorialDone = true;
				indicator.SetActive(true);
				scoreText.SetActive (true);
				
				tutStage = 7;
				
				PlayerPrefs.SetInt("Tutorial", 1);
				JumpAndCollision.timeSinceLoad = 0;
				TutTexts.text4 = true;
				obsMax = 6;
			}
			
			
		}

		if (spawnTime > spawnRate && tutorialDone){
			spawnTime = 0;
			spawnTime2 = 0;
			
			// With obsMax 6 the pick is index 2 to 5; a roll of 0 to 10, an 11 in 100 chance,
			// switches it to index 1.
			ran = UnityEngine.Random.Range(2, obsMax);
			
			if (UnityEngine.Random.Range(0,100) <= 10){
				ran = 1;
			}
			
			// chanceForBird starts at 0 and rises by one per spawn that is not index 0, so after k
			// misses the roll passes k+1 in 100; it is held back while 60 or less of the level
			// length remains, and it overrides index 1.
			if (UnityEngine.Random.Range(0,100) <= chanceForBird && Indicator.levelLength - JumpAndCollision.timeSinceLoad > 60){
				ran = 0;
				chanceForBird = 0;
				print("bird");
			}else{
				chanceForBird++;
			}
			
			obs = Instantiate(prefabs[ran], new Vector3(rightEdge.x, floorTop, 0), prefabs[ran].transform.rotation) as GameObject;
			// Dividing by 5 turns the size into seconds at ObstaclesMove's 5 units per second;
			// size 10 gives 2 plus 1.5 to 2, so 3.5 to 4 seconds.
			spawnRate = sizes[ran] / 5 + UnityEngine.Random.Range(1.5f, 2);
			
			// Size 10 gives (10 + 22) / 5 = 6.4 seconds before the final walk check below can
			// pass.
			endGameDis = (sizes[ran] + 22) / 5;
			
			obs.transform.parent = obsContainer.transform;

			if (ran == 1){
				// Index 1 adds a monkey 4 units past the edge with MakeCoconut due 2.43 seconds
				// later and a fixed gap of sizes[1] / 5 + 1.
				monkey = Instantiate(monkeyPrefab, new Vector3(rightEdge.x + 4, 4.5f,0), monkeyPrefab.transform.rotation) as GameObject;
				monkey.transform.parent = vine.transform;

				monkey.GetComponent<Monkey>().Invoke("MakeCoconut", 2.43f);
				spawnRate = sizes[ran] / 5 + 1;



			}
			
		}
		
		if (spawnTime2 > endGameDis  && Indicator.endGame && !JumpAndCollision.died){
			// Until Tarzan is grounded this check repeats each frame; finalEnd then stops
			// spawnTime2.
			if(GameObject.Find("Tarzan").GetComponent<JumpAndCollision>().grounded){
				Camera.main.GetComponent<Indicator>().TarzanWalk();
				JumpAndCollision.jumpAllowed = false;
				finalEnd = true;
				spawnTime2 = 0;
				spawnTime = 0;
				spawnRate = 2;
			}
			

		}
		
	}

	void TutStage4(){
		tutStage = 4;
		spawnTutObj = true;
		
	}

	void TutStage6(){
		tutStage = 6; 
		spawnTutObj = true;
		
	}
	void CreateMonkey(){
		monkey = Instantiate(monkeyPrefab, new Vector3(rightEdge.x, 4.5f,0), monkeyPrefab.transform.rotation) as GameObject;
		monkey.transform.parent = vine.transform;
		
		monkey.GetComponent<Monkey>().Invoke("MakeCoconut", 2.43f);
		
	}
	
	public void RestartGame(){

			if(Camera.main.GetComponent<Indicator>() == null){
				Destroy(GameObject.Find("endGameMenu"));
			}else{
				Destroy(Camera.main.GetComponent<Indicator>().endGameMenu);
			}
			tarzanGO = Instantiate(tarzan, new Vector3(-5.35f, 3.17f, 0), tarzan.transform.rotation) as GameObject;
			tarzanGO.name = "Tarzan";
			Destroy(obsContainer);
			Destroy(GameObject.Find("ObjectsToBeDeleted"));
			obsContainer = new GameObject();
			obsContainer.name = "ObstaclesContainer";
			obsContainer.AddComponent<ObstaclesMove>();
			Destroy(GameObject.Find("Indicator"));
			indicatorGO = Instantiate(indicator2, Vector2.zero, Quaternion.identity) as GameObject;
			indicatorGO.name = "Indicator";
			indicatorGO.transform.parent = Camera.main.transform;
			
			
			Destroy(Camera.main.GetComponent<Indicator>());
			
			// A spawnRate of 0 makes the next counted frame spawn at once.
			spawnRate = 0;
			spawnTime = 0;
			spawnTime2 = 0;
			finalEnd = false;
			Destroy(GameObject.Find("BirdContainer"));
			BirdSpawner.makeBirds = false;
			
			obsMax = 6;
			// Any chain still running is cancelled, so one new chain starts after obsMax goes back
			// to 6.
			CancelInvoke("IncreaseObstacles");
			Invoke("IncreaseObstacles", timeForIncrease);
			JumpAndCollision.distanceForScore = 0;

}
	/// <summary>
	/// Stops at prefabs.Length, the value that makes the last prefab pickable because Range
	/// excludes its maximum.
	/// </summary>
	void IncreaseObstacles(){
		
		if(obsMax < prefabs.Length){
			obsMax++;
			Invoke("IncreaseObstacles", timeForIncrease);
		}
		


	}
}	
