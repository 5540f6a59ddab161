using UnityEngine;
using Idnet;

public class Leaderboards : MonoBehaviour {
    /// <summary>
    /// Any object not named "Leaderboards" opens the achievements list instead.
    /// </summary>
    void OnMouseDown() {
        if(name == "Leaderboards") {
            LeaderboardExampleCode();
        }
        else {
            ListAchievementsExampleCode();
        }
    }
    /**
     * Example code to display leaderboards
     * (player's highscores)
     */
    private static void LeaderboardExampleCode() {
        // Same leaderboard view EndGame opens after a score submit.
        I.Leaderboard(); //show leaderboard without any parameters
    }
    private void ListAchievementsExampleCode() {
        I.ListAchievements();//Attempt to open standard achievements GUI, fail safely
    }
}
