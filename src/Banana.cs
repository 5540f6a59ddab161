/*
 * Spins the object about z at 180 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class Banana : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
        transform.Rotate(0, 0, 180 * Time.deltaTime);
	}
}
