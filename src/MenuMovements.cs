/*
 * Slides its object's x from minimum to maximum over one second with SmoothStep, which clamps t,
 * so the object rests at maximum after that; other scripts restart the slide by setting the three
 * statics.
 */
using UnityEngine;

public class MenuMovements : MonoBehaviour {

    public static float maximum;
    public static float minimum = 0;
    public static float startTime;
    private float duration = 1.0f;

    void Start() {
        startTime = Time.time;
        minimum = 0;
        maximum = 0;
    }

    void Update() {
        float t = (Time.time - startTime) / duration;
        transform.position = new Vector3(Mathf.SmoothStep(minimum, maximum, t), transform.position.y, transform.position.z);
    }
}
