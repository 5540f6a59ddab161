/*
 * Spawns a prefab just past the right screen edge at a random height whenever its timer passes a
 * random 0.8 to 1.5 second interval. The timer counts only while makeBirds and BackgroundsAll.go
 * hold, and each copy moves through an added Animals component.
 */
using UnityEngine;

public class BirdSpawner : MonoBehaviour {

	public GameObject birdsPrefab;
	public float spawnRate;
	public float spawnTime;
	public static bool makeBirds = false;

	GameObject singleBird;


	// Use this for initialization
	void Start () {
		makeBirds = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(makeBirds && BackgroundsAll.go){
			spawnTime += Time.deltaTime;
		}

		if (spawnTime > spawnRate) {		

			spawnTime = 0;

			singleBird = Instantiate(birdsPrefab, new Vector3(Obstacles.rightEdge.x + 1, Random.Range(-2f,4f), 0), birdsPrefab.transform.rotation) as GameObject;
			spawnRate = Random.Range(0.8f,1.5f);

			singleBird.AddComponent<Animals>();
			// Integer Random.Range excludes its maximum, so birdType is 0 to 3.
			singleBird.GetComponent<Animator>().SetInteger("birdType", UnityEngine.Random.Range(0,4));
			singleBird.GetComponent<Animals>().speed = -7;
			singleBird.transform.parent = GameObject.Find("BirdContainer").transform;

		}
	}
}
