/*
 * Moves the object along local x at speed units per second and destroys it once world x drops
 * below -20.
 */
using UnityEngine;

public class Animals : MonoBehaviour {

	public float speed;
	
	void Update () {
        transform.Translate(speed * Time.deltaTime, 0, 0);
		if (transform.position.x < -20) {
			Destroy(gameObject);
		}
	}
}
