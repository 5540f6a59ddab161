/*
 * Handles the sound toggles and the small pause button, branching on the object's name. Mute state
 * lives in the static Sounds.sfxMute and Sounds.musicMute flags, so after a scene load, Start
 * restores each button's sprite and the state of the Sounds2 music source. menuSmallBtn shows the
 * Menu2 dialog, saves and zeroes timeScale and blocks jumping; Menu2's no button undoes this with
 * prevTimeScale.
 */
using UnityEngine;

public class MuteBtns : MonoBehaviour {

    void Start() {
        if (name == "sfxMuteBtn" && Sounds.sfxMute) {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("Sounds").GetComponent<Sounds>().sfxMuteBtnC;
        }
        if (name == "musicMuteBtn") {
            if (Sounds.musicMute) {
                GetComponent<SpriteRenderer>().sprite = GameObject.Find("Sounds").GetComponent<Sounds>().musicMuteBtnC;
                GameObject.Find("Sounds2").GetComponent<AudioSource>().Pause();
            }
            else {
                GameObject.Find("Sounds2").GetComponent<AudioSource>().Play();
            }
        }
    }


    void OnMouseDown() {
        if (name == "sfxMuteBtn") {
            if (Sounds.sfxMute) {
                Sounds.sfxMute = false;
                GetComponent<SpriteRenderer>().sprite = GameObject.Find("Sounds").GetComponent<Sounds>().sfxMuteBtnN;
                // Besides the flag, the loudness of sound effects is set through
                // JumpAndCollision.volume.
                JumpAndCollision.volume = 1.0f;
            }
            else {
                Sounds.sfxMute = true;
                GetComponent<SpriteRenderer>().sprite = GameObject.Find("Sounds").GetComponent<Sounds>().sfxMuteBtnC;
                JumpAndCollision.volume = 0.0f;
            }
        }
        if (name == "musicMuteBtn") {
            if (Sounds.musicMute) {
                Sounds.musicMute = false;
                GetComponent<SpriteRenderer>().sprite = GameObject.Find("Sounds").GetComponent<Sounds>().musicMuteBtnN;
                GameObject.Find("Sounds2").GetComponent<AudioSource>().Play();
            }
            else {
                Sounds.musicMute = true;
                GetComponent<SpriteRenderer>().sprite = GameObject.Find("Sounds").GetComponent<Sounds>().musicMuteBtnC;
                GameObject.Find("Sounds2").GetComponent<AudioSource>().Pause();
            }
        }
        // The paused check keeps a second press from overwriting prevTimeScale with 0.
        if (name == "menuSmallBtn" && !JumpAndCollision.paused) {
            GameObject.Find("Menu2").transform.position = new Vector2(0, 1);
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("Sounds").GetComponent<Sounds>().menuSmallBtnC;
            PauseTime();
            JumpAndCollision.paused = true;
            JumpAndCollision.jumpAllowed = false;
            // The no button's collider is switched back on here because Menu2 disables it after
            // each use.
            GameObject.Find("no").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("fadeSprite").GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    void OnMouseUp() {
        if (name == "menuSmallBtn") {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("Sounds").GetComponent<Sounds>().menuSmallBtnN;
        }
    }

    /// <summary>
    /// Holds the scale from before the pause, so Menu2 restores that value rather than forcing 1.
    /// </summary>
    public static float prevTimeScale;
    void PauseTime() {
        prevTimeScale = Time.timeScale;
        Time.timeScale = 0;
    }

}
