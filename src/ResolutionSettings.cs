/*
 * Sets the main camera's orthographic size every frame, also in edit mode, so targetWidth pixels
 * span the screen width.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ResolutionSettings : MonoBehaviour {

    public int targetWidth;
    public float pixelsToUnits;

    void Update() 
    {
        int height = Mathf.RoundToInt((float)targetWidth / Screen.width * Screen.height);
        Camera.main.orthographicSize = (height / pixelsToUnits) / 2;
    }
}
