using UnityEngine;

public class JaneMove : MonoBehaviour {

	public static float speed = -2f;

	// Use this for initialization
	void Start () {
		speed = -2f;
	}
	
	// Update is called once per frame
	void Update () {
		// Own walk speed plus the floor scroll rate, so she drifts with the ground.
		transform.Translate (speed * Time.deltaTime + BackgroundsAll.multiplier*-5f*Time.deltaTime, 0, 0);
	}
}
