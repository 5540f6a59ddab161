/*
 * Advances an on-screen progress bar over the run and opens the end-game choice menu. Update looks
 * the bar objects up again if they are missing. While the run is moving, past the tutorial and not
 * paused, it shrinks and shifts the mask and moves the marker until the marker reaches x -2.9,
 * which sets the shared endGame flag. TarzanWalk starts the walk animation and the slowdown, then
 * ShowChoice stops scrolling and shows the menu that Start built hidden.
 */
using UnityEngine;

public class Indicator : MonoBehaviour {
    private GameObject indMask;
    private GameObject indTarzan;
    public static float levelLength = 120f;
    public static bool endGame;
    public GameObject endGameMenu;
    public static bool waitingForChoice;
    private GameObject endGamePrefab;
	void Start () 
	{
        endGame = false;
        waitingForChoice = false;
        indTarzan = GameObject.Find("barTarzan");
        indMask = GameObject.Find("barMask");
        endGamePrefab = Camera.main.GetComponent<Obstacles>().endGameMenuPrefab;
        endGameMenu = Instantiate(endGamePrefab, Vector2.zero, Quaternion.identity) as GameObject;
        endGameMenu.name = "endGameMenu";
        endGameMenu.SetActive(false);
	}
	void Update () 
	{
	    if(indTarzan==null)
        {
            indTarzan = GameObject.Find("barTarzan");
        }
        if(indMask==null)
        {
            indMask = GameObject.Find("barMask");
        }
	    if(BackgroundsAll.go && Obstacles.tutorialDone && !JumpAndCollision.paused)
        {
            if (indTarzan.transform.position.x < -2.9f)
            {
                // Dividing deltaTime by timeScale gives unscaled time, so the bar keeps real-time
                // pace while the run speeds up; with levelLength 120 the marker moves 4.6/120,
                // about 0.038 units per second.
                indMask.transform.localScale = new Vector2(indMask.transform.localScale.x - 1.75f / levelLength * (Time.deltaTime / Time.timeScale), indMask.transform.localScale.y);
                indMask.transform.position = new Vector2(indMask.transform.position.x + 2.52f / levelLength * (Time.deltaTime / Time.timeScale), indMask.transform.position.y);
                indTarzan.transform.position = new Vector2(indTarzan.transform.position.x + 4.6f / levelLength * (Time.deltaTime / Time.timeScale), indTarzan.transform.position.y);
                if (indTarzan.transform.position.x >= -2.9f)
                {
                    endGame = true;
                }
            }
        }
	}

    public void TarzanWalk()
    {
        Time.timeScale = 1f;
        GameObject.Find("Tarzan").GetComponent<Animator>().SetTrigger("walk");
        JumpAndCollision.slowDown = true;
        Invoke("ShowChoice", 0.767f);
    }

    void ShowChoice()
    {
        BackgroundsAll.multiplier = 0f;
        endGameMenu.SetActive(true);
        waitingForChoice = true;
        JumpAndCollision.jumpAllowed = false;
    }
}
