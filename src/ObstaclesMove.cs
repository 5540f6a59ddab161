/*
 * Scrolls its object left at 5 units per second while BackgroundsAll.go and destroys children
 * whose world x drops below -40. UnlockAch returns early unless User.LoggedIn().
 */
using UnityEngine;
using Idnet;

public class ObstaclesMove : MonoBehaviour {
	
	float speed = -5f;
	
	// Update is called once per frame
	void Update () {
		
		if(BackgroundsAll.go){
			transform.Translate(speed * Time.deltaTime,0,0);
		}
		
		foreach (Transform child in transform) {
			if (child.position.x < -40) {
				Destroy(child.gameObject);
			}
		}

	}

	void UnlockAch(string nameAch, string code){
		if (!User.LoggedIn())
			return;
		
		AchievementUnlocker unlock = new AchievementUnlocker (nameAch, code);
		I.UnlockAchievement (unlock, null);
	}
}
