using UnityEngine;

/// <summary>
/// Scrolls left at the base speed of 5 scaled by the background multiplier.
/// </summary>
public class RecordSignMove : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.Translate(BackgroundsAll.multiplier * -5f * Time.deltaTime,0,0);
		
	}
}
