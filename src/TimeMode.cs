/*
 * Five-second countdown shown in whole numbers, running only while canCount is set elsewhere, then
 * showing TIME'S UP.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeMode : MonoBehaviour {
    public static float timer;
    public static bool canCount;

    public Text timeText;

    void Start() {
        canCount = false;
        timer = 5;
        timeText.fontSize = 300;
    }

    void Update() {
        if (timer >= 0) {
            timeText.text = timer.ToString("f0");
        } else if (timer < -0.5f) {
            timeText.fontSize = 120;
            timeText.text = "TIME'S UP!";
        }

        if (canCount) {
            timer -= Time.deltaTime;
        }
    }
}
