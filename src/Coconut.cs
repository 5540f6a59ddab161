/*
 * Moves the object toward a fixed point at 17 units per second with its animation paused. On
 * touching a collider named "floor", it starts the animation and plays a sound. It then scrolls
 * left with the floor and is destroyed after 0.333 seconds.
 */
using UnityEngine;

public class Coconut : MonoBehaviour {

		private Vector2 goal;
		private bool coconutHit;

		// Use this for initialization
		void Start () {
				goal = new Vector2 (-7.5f, -3.5f);
				GetComponent<Animator> ().speed = 0;
		}

		// Update is called once per frame
		void Update () {
				if (!coconutHit) {
						transform.position = Vector2.MoveTowards (transform.position, goal, 17f * Time.deltaTime);
				} else {
						transform.Translate(-5f*Time.deltaTime*BackgroundsAll.multiplier,0,0);
				}
		}

		void OnTriggerEnter2D(Collider2D coll){
				if (coll.name == "floor") {
						coconutHit = true;
						GetComponent<Animator> ().speed = 1;
						Destroy (this.gameObject, 0.333f);
						GameObject.Find ("Sounds").GetComponent<Sounds> ().Coconut ();
				}
		}
}
