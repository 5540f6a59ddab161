using UnityEngine;
using Idnet;

public class EndGame : MonoBehaviour {
    public Sprite submitN;
    public Sprite submitC;
    public Sprite menuN;
    public Sprite menuC;
    public Sprite tryAgainN;
    public Sprite tryAgainC;
    public GameObject menuBg;
    public GameObject jane;
    private GameObject janeGO;
    private GameObject cin3;
    private GameObject cin4;
    /// <summary>
    /// Set by KillJaneAndTarzan at the end of the cutscene; while it is true, the next click in
    /// Update closes the curtains and reloads.
    /// </summary>
    private bool cinClick2 = false;
    /// <summary>
    /// Set true when Jane is saved and cleared again by the menu and retry buttons; being static,
    /// it outlives this instance.
    /// </summary>
    public static bool endGameScene;
    private bool waitToSubmit = false;
    //
    //for achievements
    //
    public GameObject achPrefab;
    private GameObject achGO;
    public Sprite ach7S;   //7th achievement 
    //
    //animate the closing menu section
    //
    public static int counter = 0;
    void OnEnable() {
        if (name == "submitBtn" || name == "menuBtn" || name == "tryAgainBtn") {
            // Example: if delay was shuffled to {0.3, 0, 0.15}, the first button enabled triggers
            // at 0.5 s, the second at 0.2 s and the third at 0.35 s.
            Invoke("SetButtonTrigger", MainMenu.delay[counter] + 0.2f);
            // Only the first button enabled starts the background animation.
            if (counter == 0) {
                menuBg.GetComponent<Animator>().SetTrigger("go");
            }
            counter++;
        }
        if (name == "endSc1") {
            // Cin3 and Cin4 use these handles later; they are fetched only on endSc1, which is
            // also the instance that runs GoToMenu.
            cin3 = GameObject.Find("c3");
            cin4 = GameObject.Find("c4");
        }
    }

    void Update() {
        // The flag is cleared at once, so only one reload is scheduled; ResetCins runs 0.5 s after
        // the click.
        if (cinClick2 && Input.GetMouseButtonDown(0)) {
            GameObject.Find("fadeSprite").GetComponent<Animator>().SetTrigger("go");
            cin3.GetComponent<Animator>().SetTrigger("go");
            cin4.GetComponent<Animator>().SetTrigger("go");
            cinClick2 = false;
            Invoke("ResetCins", 0.5f);
        }

        if (waitToSubmit && User.LoggedIn()) {
            waitToSubmit = false;
            PostScoreExampleCode();
            Invoke("ShowLeaderboards", 2);
        }
    }
    //
    //button clicks
    //
    void OnMouseDown() {
        // Every button on this screen ignores clicks while the pause dialog is open.
        if (!JumpAndCollision.paused) {
            if (name == "endSc1") {            //save Jane - go button
                // Each child of endGameMenu plays goAway and loses its collider, so none of them
                // can be clicked again.
                foreach (Transform item in GameObject.Find("endGameMenu").transform) {
                    item.GetComponent<Animator>().SetTrigger("goAway");
                    Destroy(item.GetComponent<BoxCollider2D>());
                }
                // Jane spawns to the right of the view at x 10.
                janeGO = Instantiate(jane, new Vector3(10, -1.9F, 0), jane.transform.rotation) as GameObject;
                foreach (Transform btns in GameObject.Find("muteBtns").transform) {
                    btns.gameObject.SetActive(false);
                }
                Destroy(GameObject.Find("Indicator"));
                Destroy(Camera.main.GetComponent<Indicator>());
                GameObject.Find("score").GetComponent<TextMesh>().text = string.Empty;
                endGameScene = true;
                // Timeline from the click: TarzanRun at 0.667 s, then GoToMenu at 1.7 s, which
                // fades and schedules Cin3 at 1.9 s, Cin4 at 2.4 s and KillJaneAndTarzan at 3.1 s.
                Invoke("TarzanRun", 0.667F);
                Invoke("GoToMenu", 1.7F);
                GameObject.Find("Sounds").GetComponent<Sounds>().Click();
                //
                //spawn achievement #7 - save Jane for the first time
                //
                if (!PlayerPrefs.HasKey("Ach7")) {
                    achGO = Instantiate(achPrefab, new Vector2(0, -7), Quaternion.identity) as GameObject;
                    achGO.GetComponent<SpriteRenderer>().sprite = ach7S;
                    PlayerPrefs.SetInt("Ach7", 1);
                    JumpAndCollision.achSortingLayer++;
                    achGO.GetComponent<SpriteRenderer>().sortingOrder = JumpAndCollision.achSortingLayer;
                }


                // Both calls return early when the user is not logged in, so nothing is sent for
                // guests.
                UnlockAch("Save Jane", "YOUR_ACHIEVEMENT_KEY");
                PostScoreExampleCode();
            }
            if (name == "endSc2") {            //turn into a jane - ok button
                // Only the siblings under this button's own parent are dismissed here.
                foreach (Transform item in transform.parent) {
                    item.GetComponent<Animator>().SetTrigger("goAway");
                    Destroy(item.GetComponent<BoxCollider2D>());
                }
                janeGO = Instantiate(jane, new Vector3(10, -1.9F, 0), jane.transform.rotation) as GameObject;
                // With this name, KillJaneAndTarzan's search for Jane(Clone) does not match this
                // Jane.
                janeGO.name = "Jane";
                Invoke("ContinueReady", 0.667F);
                // ZoomIn runs 1.5 s after the click, after ContinueReady at 0.667 s.
                GameObject.Find("Tarzan").GetComponent<JumpAndCollision>().Invoke("ZoomIn", 1.5F);
                GameObject.Find("Sounds").GetComponent<Sounds>().Click();
            }
            if (name == "submitBtn") {
                GameObject.Find("Sounds").GetComponent<Sounds>().Click();
            }
            if (name == "menuBtn") {
                // The pressed sprite is shown here; OnMouseUp sets the normal one back.
                GetComponent<SpriteRenderer>().sprite = menuC;
                foreach (Transform btns in GameObject.Find("muteBtns").transform) {
                    btns.gameObject.SetActive(true);
                }
                GameObject.Find("Sounds").GetComponent<Sounds>().Click();
                // Find returns null when the logo is missing or inactive, so the check avoids
                // calling SetActive on null.
                if (GameObject.Find("y8_logo")) {
                    GameObject.Find("y8_logo").SetActive(false);
                }
            }
            if (name == "tryAgainBtn") {
                GetComponent<SpriteRenderer>().sprite = tryAgainC;
                foreach (Transform btns in GameObject.Find("muteBtns").transform) {
                    btns.gameObject.SetActive(true);
                }
                GameObject.Find("Sounds").GetComponent<Sounds>().Click();
                if (GameObject.Find("y8_logo")) {
                    GameObject.Find("y8_logo").SetActive(false);
                }
            }
        }
    }

    void OnMouseUp() {
        if (!JumpAndCollision.paused) {
            // The leaderboard opens on release, not on press.
            if (name == "submitBtn") {
                GetComponent<SpriteRenderer>().sprite = submitN;
                ShowLeaderboards();
            }
            if (name == "menuBtn") {
                // Resetting counter lets the next end menu start again from delay slot 0.
                counter = 0;
                // The level load takes effect after this frame, so the lines below still run on
                // this object.
                Application.LoadLevel(0);
                GetComponent<SpriteRenderer>().sprite = menuN;
                endGameScene = false;
                JumpAndCollision.distanceForScore = 0;
            }
            if (name == "tryAgainBtn") {
                counter = 0;
                GetComponent<SpriteRenderer>().sprite = tryAgainN;
                // Retry clears the death menu and the container of spawned objects, then restarts
                // through Obstacles on the camera without loading a scene.
                Destroy(GameObject.Find("dieMenu(Clone)"));
                Destroy(GameObject.Find("ObjectsToBeDestroyed"));
                Camera.main.GetComponent<Obstacles>().RestartGame();
                endGameScene = false;
            }
        }
    }
    //
    //allow tarzan to move after time has passed - done on save jane button
    //
    void AllowJumping() {
        Indicator.waitingForChoice = false;
    }
    //
    //move buttons after time has passed
    //
    void SetButtonTrigger() {
        GetComponent<Animator>().SetTrigger("go");
    }
    //
    //fadeout, go back to main menu
    //
    void GoToMenu() {
        GameObject.Find("fadeSprite").GetComponent<Animator>().SetTrigger("go");
        Invoke("Cin3", 0.2F);
        Invoke("Cin4", 0.7F);
        Indicator.endGame = false;
        BackgroundsAll.go = false;
        Invoke("KillJaneAndTarzan", 1.4F);
    }
    void Cin3() {
        cin3.GetComponent<Animator>().SetTrigger("go");
        GameObject.Find("Sounds").GetComponent<Sounds>().Swoosh();
    }
    void Cin4() {
        cin4.GetComponent<Animator>().SetTrigger("go");
        GameObject.Find("Sounds").GetComponent<Sounds>().Swoosh();
    }

    //
    //trigger tarzan running animation that ends with sliding
    //
    void TarzanRun() {
        GameObject.Find("Tarzan").GetComponent<Animator>().SetTrigger("continue");
        // With root motion off, the running animation no longer moves the transform itself.
        GameObject.Find("Tarzan").GetComponent<Animator>().applyRootMotion = false;
    }
    void ContinueReady() {
        GameObject.Find("Tarzan").GetComponent<Animator>().SetTrigger("continue2");
        // Reached 0.667 s after the endSc2 click; jumping unlocks 0.1 s later through
        // AllowJumping, and the indicator is parked off screen at y 30.
        JumpAndCollision.continued = true;
        Indicator.endGame = false;
        Invoke("AllowJumping", 0.1F);
        GameObject.Find("Indicator").transform.position = new Vector2(0, 30);
        JumpAndCollision.speedUp = true;
    }
    void ResetCins() {
        GameObject.Find("Tarzan").GetComponent<JumpAndCollision>().ReloadScene();
    }
    void KillJaneAndTarzan() {
        Destroy(GameObject.Find("Jane(Clone)"));
        // Tarzan is hidden rather than destroyed, because ResetCins still looks him up to reload
        // the scene.
        GameObject.Find("Tarzan").GetComponent<SpriteRenderer>().enabled = false;
        cinClick2 = true;
    }
    private static void PostScoreExampleCode() {

        //Example how to post highscore with score.

        if (!User.LoggedIn()) {
            return;
        }
        // The score is distanceForScore rounded to the nearest int, so 123.6 posts as 124.
        I.PostHighscore((int)Mathf.Round(JumpAndCollision.distanceForScore));
    }

    private void ShowLeaderboards() {
        I.Leaderboard(null); //show leaderboard without any parameters
    }


    private void UnlockAch(string nameAch, string code) {
        if (!User.LoggedIn()) {
            return; //there is no code, if user is not logged in
        }

        // The name and the code travel together in one unlocker object that is passed to
        // I.UnlockAchievement.
        AchievementUnlocker ach2 = new AchievementUnlocker(nameAch, code);
        I.UnlockAchievement(ach2);
    }
}
