// A stand-in for Unity's input and camera: what the host queued for this frame, on a fixed
// portrait screen of 480x800 pixels.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        Escape
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>
    /// The touches and keys of this frame; the host adds them and the frame clears them.
    /// </summary>
    public static class Input
    {
        private static readonly List<Touch> touches = new List<Touch>();
        private static readonly List<KeyCode> keys = new List<KeyCode>();

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static void AddTouch(Vector2 position)
        {
            touches.Add(new Touch { position = position, phase = TouchPhase.Began });
        }

        public static void AddKeyDown(KeyCode key)
        {
            keys.Add(key);
        }

        internal static void Clear()
        {
            touches.Clear();
            keys.Clear();
        }
    }

    /// <summary>
    /// An orthographic camera of size 5 at the origin: 80 pixels a world unit, the screen's
    /// centre at (240, 400).
    /// </summary>
    public class Camera
    {
        public static readonly Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - 240) / 80f, (position.y - 400) / 80f, 0);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * 80 + 240, position.y * 80 + 400, 0);
        }
    }
}
