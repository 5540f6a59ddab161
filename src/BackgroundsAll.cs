/*
 * Scrolls nine background layers left each frame while the static go flag is set, and loops their
 * child tiles. Each layer moves at its own rate times the shared multiplier, so layers with
 * smaller rates drift more slowly and give depth. After moving, any child that has passed a left
 * threshold jumps right, so a few tiles can cover an endless scroll. Start clears go and
 * multiplier, so other code must set both before anything moves.
 */
using UnityEngine;

public class BackgroundsAll : MonoBehaviour {

		public GameObject trees;
		public GameObject vines1;
		public GameObject vines2;
		public GameObject mount1;
		public GameObject mount2;
		public GameObject mount3;
		public GameObject floor;
		public GameObject plants;
		public GameObject treesBack;
		/// <summary>
		/// Coconut and JaneMove scale their own leftward motion by -5 times this value, matching
		/// the floor's rate. A multiplier of 0 stops all scrolling even while go is true.
		/// </summary>
		public static float multiplier;

		/// <summary>
		/// These are rates in units per second at multiplier 1. Negative values move left.
		/// </summary>
		private float sFloor = -5f;
		private float sPlants = -5f;
		private float sMount1 = -2.5f;
		private float sMount2 = -1.5f;
		private float sMount3 = -0.75f;
		private float sVines1 = -2f;
		private float sVines2 = -2.5f;
		private float sTreesBack = -3f;
		private float sTrees = -3.5f;
		public static bool go = false;

		// Use this for initialization
		void Start () {
				// Static fields keep their values across scene loads, so they are cleared here to
				// start each run stopped.
				go = false;
				multiplier = 0;
		}

		// Update is called once per frame
		void Update () {
				if (go) {
						trees.transform.Translate (multiplier * sTrees * Time.deltaTime, 0, 0);
						vines1.transform.Translate (multiplier * sVines1 * Time.deltaTime, 0, 0);
						vines2.transform.Translate (multiplier * sVines2 * Time.deltaTime, 0, 0);

						mount1.transform.Translate (multiplier * sMount1 * Time.deltaTime, 0, 0);
						mount2.transform.Translate (multiplier * sMount2 * Time.deltaTime, 0, 0);
						mount3.transform.Translate (multiplier * sMount3 * Time.deltaTime, 0, 0);

						floor.transform.Translate (multiplier * sFloor * Time.deltaTime, 0, 0);
						plants.transform.Translate (multiplier * sPlants * Time.deltaTime, 0, 0);
						treesBack.transform.Translate (multiplier * sTreesBack * Time.deltaTime, 0, 0);
				}

				// The wrap checks run even when go is false, but they only fire once a child is
				// past its threshold. Tree children jump a random 30 to 35 units, so their spacing
				// varies from loop to loop.
				foreach (Transform child in trees.transform) {
			
						var pos = child.transform.position;
			
						if (pos.x < -15) {
								child.transform.Translate (Random.Range (30f, 35f), 0f, 0f);
						}
				}

				foreach (Transform child in vines1.transform) {
			
						var pos = child.transform.position;

						if (pos.x < -20) {
								child.transform.Translate (40f, 0f, 0f);
						}
				}

				foreach (Transform child in vines2.transform) {
			
						var pos = child.transform.position;
			
						if (pos.x < -20) {
								child.transform.Translate (40f, 0f, 0f);
						}
				}

				foreach (Transform child in mount1.transform) {

						var pos = child.transform.position;
			
						// Each fixed jump is twice its threshold. For example, a tile at -24.2
						// moves by 48.38 to 24.18, just as far past the right side.
						if (pos.x < -24.19f) {
								child.transform.Translate (48.38f, 0f, 0f);
						}
				}

				foreach (Transform child in mount2.transform) {

						var pos = child.transform.position;
			
						if (pos.x < -20) {
								child.transform.Translate (40f, 0f, 0f);
						}
				}

				foreach (Transform child in mount3.transform) {

						var pos = child.transform.position;
			
						if (pos.x < -20) {
								child.transform.Translate (40f, 0f, 0f);
						}
				}

				foreach (Transform child in floor.transform) {

						var pos = child.transform.position;
			
						if (pos.x < -18.8f) {
								child.transform.Translate (37.6f, 0f, 0f);
						}
				}

				foreach (Transform child in plants.transform) {

						var pos = child.transform.position;
			
						if (pos.x < -19.1f) {
								child.transform.Translate (38.2f, 0f, 0f);
						}
				}

				foreach (Transform child in treesBack.transform) {
			
						var pos = child.transform.position;
			
						if (pos.x < -23) {
								child.transform.Translate (46f, 0f, 0f);
						}
				}
		}
}
