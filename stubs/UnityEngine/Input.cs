// Part of the stand-in for the Unity engine: Input (pointer, touch and keys set by the host per frame).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static bool pointerWanted, pointerDown, pointerWasDown;
        static Vector2 pointerWantedPos, pointerPos;
        static readonly HashSet<KeyCode> keysQueued = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static Vector2 lastTouchPos;

        internal static void SetPointer(bool down, Vector2 pos) { pointerWanted = down; pointerWantedPos = pos; }
        internal static void PressKey(KeyCode key) => keysQueued.Add(key);

        internal static void BeginFrame()
        {
            pointerWasDown = pointerDown;
            pointerDown = pointerWanted;
            lastTouchPos = pointerPos;
            pointerPos = pointerWantedPos;
            keysUp.Clear();
            keysUp.UnionWith(keysDown);
            keysDown.Clear();
            keysDown.UnionWith(keysQueued);
            keysQueued.Clear();
        }

        internal static void Reset()
        {
            pointerWanted = pointerDown = pointerWasDown = false;
            pointerWantedPos = pointerPos = lastTouchPos = Vector2.zero;
            keysQueued.Clear(); keysDown.Clear(); keysUp.Clear();
        }

        public static Vector3 mousePosition => pointerPos;
        public static bool GetMouseButton(int button) => button == 0 && pointerDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && pointerDown && !pointerWasDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && !pointerDown && pointerWasDown;
        public static bool GetKey(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static bool anyKey => keysDown.Count > 0 || pointerDown;
        public static bool anyKeyDown => keysDown.Count > 0 || GetMouseButtonDown(0);
        public static bool touchSupported => true;
        public static bool multiTouchEnabled { get; set; }
        public static Vector3 acceleration => Vector3.zero;

        /// Touch 0 follows the pointer (down, held, up frames).
        public static int touchCount => pointerDown || pointerWasDown ? 1 : 0;
        public static Touch GetTouch(int index)
        {
            if (index != 0 || touchCount == 0) throw new System.ArgumentException("Index out of bounds.");
            TouchPhase phase = !pointerWasDown ? TouchPhase.Began : !pointerDown ? TouchPhase.Ended
                : pointerPos != lastTouchPos ? TouchPhase.Moved : TouchPhase.Stationary;
            return new Touch { fingerId = 0, position = pointerPos, deltaPosition = pointerWasDown ? pointerPos - lastTouchPos : Vector2.zero, phase = phase, tapCount = 1 };
        }
        public static Touch[] touches => touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) };
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2
    }
}
