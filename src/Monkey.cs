/*
 * Scrolls a monkey left at 2 units per second, scaled by BackgroundsAll.multiplier, and removes it
 * past x -15 or within 0.1 s of a load; MakeCoconut drops a coconut at a fixed offset from the
 * monkey.
 */
using UnityEngine;

public class Monkey : MonoBehaviour {

	public GameObject coconut;

    void Update() {
        if (transform.position.x < -15) {
            Destroy(gameObject);
        }
        transform.Translate(-2 * Time.deltaTime * BackgroundsAll.multiplier, 0, 0);
        if (JumpAndCollision.timeSinceLoad<=0.1F) {
            Destroy(gameObject);
        }
    }

	public void MakeCoconut() {
		Instantiate(coconut, new Vector3(transform.position.x+2.7F, transform.position.y-1.73F, 0), coconut.transform.rotation);
	}

}
