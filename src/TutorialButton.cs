/*
 * Press and release of the tutorial button, both ignored while paused; release shows the normal
 * sprite again, clears Obstacles.tutorialDone and triggers the button's go animation.
 */
using UnityEngine;

public class TutorialButton : MonoBehaviour {
    public Sprite tutBtnN;
    public Sprite tutBtnC;

    void OnMouseDown() {
        if (!JumpAndCollision.paused) {
            GetComponent<SpriteRenderer>().sprite = tutBtnC;
            GameObject.Find("Sounds").GetComponent<Sounds>().Click();
        }
    }
    void OnMouseUp() {
        if (!JumpAndCollision.paused) {
            GetComponent<SpriteRenderer>().sprite = tutBtnN;
            Obstacles.tutorialDone = false;
            GetComponent<Animator>().SetTrigger("go");
        }
    }
}
