/*
 * Handles the yes and no buttons of the pause dialog that menuSmallBtn opens: yes resets time and
 * reloads scene 0, and no hides the dialog and restores the time scale saved when the game paused.
 */
using UnityEngine;

public class Menu2 : MonoBehaviour {

    public Sprite yesN;
    public Sprite yesC;
    public Sprite noN;
    public Sprite noC;

    void OnMouseDown() {
        if (name == "yes") {
            GetComponent<SpriteRenderer>().sprite = yesC;
            GameObject.Find("Sounds").GetComponent<Sounds>().Click();
        }
        if (name == "no") {
            GetComponent<SpriteRenderer>().sprite = noC;
            GameObject.Find("Sounds").GetComponent<Sounds>().Click();
        }
    }
    void OnMouseUp() {
        if(name == "yes") {
            GetComponent<SpriteRenderer>().sprite = yesN;
            Time.timeScale = 1;
            Application.LoadLevel(0);
            // Reset so the next end menu starts its delay slots from 0.
            EndGame.counter = 0;
        }
        // The timeScale check lets no act only while the game is actually paused.
        if (name == "no" && Time.timeScale == 0) {
            GetComponent<SpriteRenderer>().sprite = noN;
            // The dialog is moved below the view to y -10 instead of being deactivated.
            GameObject.Find("Menu2").transform.position = new Vector2(0, -10);
            Time.timeScale = MuteBtns.prevTimeScale;
            // Invoke uses scaled time, so the 0.1 s delay counts only after the restore above.
            Invoke("AllowJump", 0.1F);
            ResumeTime();
            GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("fadeSprite").GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    void ResumeTime(){
        JumpAndCollision.paused = false;
    }
    void AllowJump() {
        JumpAndCollision.jumpAllowed = true;
    }

}
