// Stand-in for the Unity engine (not Unity's code): input that the host feeds, the screen and the
// orthographic camera. A mouse press sends OnMouseDown to the object under the pointer, the release
// sends it OnMouseUp.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape, R }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static bool wasHeld, pressedThisFrame;
        static GameObject pressed;

        /// <summary>For the host: where the pointer is, in pixels.</summary>
        public static Vector3 mousePosition { get; set; }
        /// <summary>For the host: whether the mouse button is held.</summary>
        public static bool mouseHeld { get; set; }
        /// <summary>For the host: the key goes down for the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        public static int touchCount => 0;
        public static Touch GetTouch(int index) => new Touch();
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && pressedThisFrame;

        internal static void BeginFrame()
        {
            pressedThisFrame = mouseHeld && !wasHeld;
            if (pressedThisFrame && Camera.main != null)
            {
                pressed = Physics2D.ObjectAt(Camera.main.ScreenToWorldPoint(mousePosition));
                if (pressed != null)
                    Engine.SendAll(pressed, "OnMouseDown");
            }
            if (!mouseHeld && wasHeld && pressed != null)
            {
                Engine.SendAll(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        internal static void EndFrame()
        {
            wasHeld = mouseHeld;
            keysDown.Clear();
        }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(
            (p.x / Screen.width - 0.5f) * 2f * HalfWidth, (p.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z);

        /// <summary>For the host: the pixel where a world point shows.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
            ((p.x - transform.position.x) / (2f * HalfWidth) + 0.5f) * Screen.width,
            ((p.y - transform.position.y) / (2f * orthographicSize) + 0.5f) * Screen.height);
    }
}
