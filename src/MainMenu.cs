/*
 * Runs the title screen. Start freezes every menu Animator at speed 0 and shuffles three delay
 * slots. Update raycasts each mouse press and release against colliders to find the clicked button
 * by name. A press shows the pressed sprite and plays a click. On release, play unfreezes the mute
 * row, the logo and the three main buttons in shuffled delay order, then GoPlay fades and starts
 * the curtains; credits, help and back set the MenuMovements statics to slide the panel. After
 * GoPlay, one more click lets AsyncLoad's pending scene activate.
 */
using UnityEngine;


public class MainMenu : MonoBehaviour {
    public Sprite playN;
    public Sprite playC;
    public Sprite helpN;
    public Sprite helpC;
    public Sprite creditsN;
    public Sprite creditsC;
    public Sprite backN;
    public Sprite backC;
    public GameObject fadeSprite;
    public GameObject cin1;
    public GameObject cin2;
    private bool cinClick = false;

    void Awake() {
        // Caps the frame rate at 60 frames per second.
        Application.targetFrameRate = 60;
    }

    //
    //randomize sequence for menu animations
    //
    public static float[] delay = new float[3] { 0, 0.15f, 0.3f };

    //menu animations
    void Start() {
        // The values are restored to 0, 0.15 and 0.3 before each shuffle, so the static array
        // keeps the same three values on every visit and only their order changes.
        delay[0] = 0;
        delay[1] = 0.15f;
        delay[2] = 0.3f;
        Reshuffle();
        // Animators start frozen; setting speed to 1 later plays each entry animation at its
        // chosen moment.
        GameObject.Find("helpBtn1").GetComponent<Animator>().speed = 0;
        GameObject.Find("creditsBtn1").GetComponent<Animator>().speed = 0;
        GameObject.Find("playBtn1").GetComponent<Animator>().speed = 0;
        GameObject.Find("logo").GetComponent<Animator>().speed = 0;
        GameObject.Find("sfxMuteBtn").GetComponent<Animator>().speed = 0;
        GameObject.Find("musicMuteBtn").GetComponent<Animator>().speed = 0;
        GameObject.Find("Leaderboards").GetComponent<Animator>().speed = 0;
        GameObject.Find("moreGamesBtn").GetComponent<Animator>().speed = 0;
        GameObject.Find("Achievements").GetComponent<Animator>().speed = 0;
        cin1.GetComponent<Animator>().speed = 0;
        cin2.GetComponent<Animator>().speed = 0;
    }

    //
    //button clicks
    //
    void Update() {
        // This is true only after GoPlay; it lets the scene held in AsyncLoad.async finish
        // activating.
        if (cinClick && Input.GetMouseButtonDown(0)) {
            AsyncLoad.async.allowSceneActivation = true;
        }
        if (Input.GetMouseButtonDown(0)) {
            Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit _hit;
            // Physics.Raycast hits only 3D colliders, so a click on a button without one, or on
            // empty space, does nothing.
            if (Physics.Raycast(_ray, out _hit)) {
                if (_hit.transform.name == "playBtn1") {
                    _hit.transform.gameObject.GetComponent<SpriteRenderer>().sprite = playC;
                    GameObject.Find("Sounds").GetComponent<Sounds>().Click();
                }
                if (_hit.transform.name == "creditsBtn1") {
                    _hit.transform.gameObject.GetComponent<SpriteRenderer>().sprite = creditsC;
                    GameObject.Find("Sounds").GetComponent<Sounds>().Click();
                }
                if (_hit.transform.name == "helpBtn1") {
                    _hit.transform.gameObject.GetComponent<SpriteRenderer>().sprite = helpC;
                    GameObject.Find("Sounds").GetComponent<Sounds>().Click();
                }
                if(_hit.transform.name == "backBtn1"){
                    _hit.transform.gameObject.GetComponent<SpriteRenderer>().sprite = backC;
                    GameObject.Find("Sounds").GetComponent<Sounds>().Click();
                }

            }
        }


        if (Input.GetMouseButtonUp(0)) {
            Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit _hit;
            if (Physics.Raycast(_ray, out _hit)) {
                if (_hit.transform.name == "playBtn1") {
                    // Order on release: the mute row and logo start at once, the main buttons at
                    // their shuffled delays of up to 0.3 s, and GoPlay at 0.7 s.
                    MuteBtns();
                    //move buttons
                    Invoke("Btn1", delay[0]);
                    Invoke("Btn2", delay[1]);
                    Invoke("Btn3", delay[2]);
                    //move logo button after move buttons
                    Logo();
                    Invoke("GoPlay", 0.7F);
                    _hit.transform.gameObject.GetComponent<SpriteRenderer>().sprite = playN;
                    // The curtain sprites become visible now, but their Animators stay frozen
                    // until Cin1 and Cin2.
                    cin1.GetComponent<SpriteRenderer>().enabled = true;
                    cin2.GetComponent<SpriteRenderer>().enabled = true;
                }
                if (_hit.transform.name == "creditsBtn1") {
                    // Starts a one-second SmoothStep slide from this object's current x to 18;
                    // help uses -18 and back uses 0.
                    MenuMovements.maximum = 18;
                    MenuMovements.minimum = transform.position.x;
                    MenuMovements.startTime = Time.time;
                    _hit.transform.gameObject.GetComponent<SpriteRenderer>().sprite = creditsN;
                }
                if (_hit.transform.name == "helpBtn1") {
                    MenuMovements.maximum = -18;
                    MenuMovements.minimum = transform.position.x;
                    MenuMovements.startTime = Time.time;
                    _hit.transform.gameObject.GetComponent<SpriteRenderer>().sprite = helpN;
                }
                if (_hit.transform.name == "backBtn1") {
                    MenuMovements.maximum = 0;
                    MenuMovements.minimum = transform.position.x;
                    MenuMovements.startTime = Time.time;
                    _hit.transform.gameObject.GetComponent<SpriteRenderer>().sprite = backN;
                }
            }
        }
    }
    //
    //start the game on play button click
    //
    void GoPlay() {
        fadeSprite.GetComponent<Animator>().SetTrigger("go");
        // The curtains follow the fade at 0.2 s and 0.7 s.
        Invoke("Cin1",0.2F);
        Invoke("Cin2",0.7F);
        // From here on, the next click activates the loaded scene.
        cinClick = true;
    }
    void Cin1() {
        cin1.GetComponent<Animator>().speed = 1;
        GameObject.Find("Sounds").GetComponent<Sounds>().Swoosh();
    }
    void Cin2() {
        cin2.GetComponent<Animator>().speed = 1;
        GameObject.Find("Sounds").GetComponent<Sounds>().Swoosh();
    }
    //
    //shuffle sequence
    //
    public static void Reshuffle() {
        // Each slot i swaps with a random slot from i to the end, since the int Random.Range
        // excludes its upper bound. Example: with r values 2, 2, 2, the array {0, 0.15, 0.3}
        // becomes {0.3, 0, 0.15}.
        for (int i = 0; i < delay.Length; i++) {
            float tmp = delay[i];
            int r = Random.Range(i, delay.Length);
            delay[i] = delay[r];
            delay[r] = tmp;
        }
    }
    //
    //button movement
    //
    void Btn1() {
        // Btn1, Btn2 and Btn3 map to help, play and credits, so each button takes one of the
        // shuffled delays.
        GameObject.Find("helpBtn1").GetComponent<Animator>().speed = 1;
    }
    void Btn2() {
        GameObject.Find("playBtn1").GetComponent<Animator>().speed = 1;
    }
    void Btn3() {
        GameObject.Find("creditsBtn1").GetComponent<Animator>().speed = 1;
    }

    void Logo() {
        GameObject.Find("logo").GetComponent<Animator>().speed = 1;
    }

    void MuteBtns() {
        GameObject.Find("sfxMuteBtn").GetComponent<Animator>().speed = 1;
        GameObject.Find("musicMuteBtn").GetComponent<Animator>().speed = 1;
        GameObject.Find("Leaderboards").GetComponent<Animator>().speed = 1;
        GameObject.Find("moreGamesBtn").GetComponent<Animator>().speed = 1;
        GameObject.Find("Achievements").GetComponent<Animator>().speed = 1;
    }

}
