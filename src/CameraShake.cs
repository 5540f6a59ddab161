/*
 * Jitters the camera around the local position saved in OnEnable while the static shakeAmount is
 * positive, so other code starts a shake by setting that value. When cameraZoom is set, it also
 * moves the main camera toward cameraFinal and eases its orthographic size toward zoomFinal.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public Transform camTransform;
	public float decreaseFactor = 1.0f;
	public static float shakeAmount = 0f;
	public static bool cameraZoom = false;
	public static Vector3 cameraFinal = new Vector3(-3, 0, -10);
	public static float zoomFinal = 3.5f;
	private bool setToOriginal;

	Vector3 originalPos;

	void Awake(){
		if (camTransform == null) {
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}

	void OnEnable() {
		originalPos = camTransform.localPosition;
	}

	void Update() {
		if (shakeAmount > 0) {
			setToOriginal = false;
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

			// The shake fades by 1.5 per second, so a shakeAmount of 0.6 lasts about 0.4 seconds.
			shakeAmount -= Time.deltaTime * 1.5f;

		} else {
			// The position is restored only once after a shake, so the camera is not pinned each
			// frame against other movement such as the zoom below.
			if(setToOriginal == false)
			{
				camTransform.localPosition = originalPos;
				setToOriginal = true;
			}
			shakeAmount = 0f;
		}
		if (cameraZoom) {
			Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, cameraFinal, 8f*Time.deltaTime);
			Camera.main.orthographicSize = Mathf.Lerp (Camera.main.orthographicSize , zoomFinal, 4f * Time.deltaTime);
			if (Camera.main.orthographicSize == zoomFinal && Camera.main.transform.position == cameraFinal) {
				cameraZoom = false;
			}
		}
	}
}
