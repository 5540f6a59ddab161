/*
 * Plays one-shot sound effects through the AudioSource on the same object, looked up on each call.
 * Every play method does nothing while the static sfxMute is set, and musicMute and the button
 * sprites are not read by these methods.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {
	
	/// <summary>
	/// Static, so one mute choice is shared by every Sounds instance and persists across scene
	/// loads.
	/// </summary>
	public static bool sfxMute = false;
	public static bool musicMute = false;
	
	public Sprite sfxMuteBtnN;
	public Sprite sfxMuteBtnC;

	public Sprite musicMuteBtnN;
	public Sprite musicMuteBtnC;

	public Sprite menuSmallBtnN;
	public Sprite menuSmallBtnC;
	
	public AudioClip fallDown;
	public AudioClip janeSigh;
	public AudioClip jump;
	public AudioClip death;
	public AudioClip coconut;
	public AudioClip jumpOnBird;
	public AudioClip banana;
	public AudioClip swoosh;
	public AudioClip click;
	
	
	public void FallDown() {
		if(!sfxMute){
			// Only this clip is scaled by JumpAndCollision.volume; the others play at the source's
			// own volume.
			GetComponent<AudioSource> ().PlayOneShot (fallDown, 1 * JumpAndCollision.volume);
		}
	}
	public void JaneSigh() {
		if(!sfxMute){
			GetComponent<AudioSource> ().PlayOneShot (janeSigh);
		}
	}
	public void Jump() {
		if(!sfxMute){
			GetComponent<AudioSource> ().PlayOneShot (jump);
		}
	}
	public void Death() {
		if(!sfxMute){
		GetComponent<AudioSource> ().PlayOneShot (death);
		}
	}
	public void Coconut() {
		if(!sfxMute){
		GetComponent<AudioSource> ().PlayOneShot (coconut);
		}
	}
	public void Banana() {
		if(!sfxMute){
		GetComponent<AudioSource> ().PlayOneShot (banana);
		}
	}
	public void JumpOnBird() {
		if(!sfxMute){
		GetComponent<AudioSource> ().PlayOneShot (jumpOnBird);
		}
	}
	public void Swoosh() {
		if(!sfxMute){
		GetComponent<AudioSource> ().PlayOneShot (swoosh);
		}
	}

	public void Click() {
		if(!sfxMute){
			GetComponent<AudioSource> ().PlayOneShot (click);
		}
	}
}
