// Part of the stand-in for the Unity engine: Input (pointer and keys set by the host for the next frame).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static bool pointerWanted, pointerDown, pointerWasDown;
        static Vector2 pointerWantedPos, pointerPos;
        static readonly HashSet<KeyCode> keysQueued = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

        internal static void SetPointer(bool down, Vector2 pos) { pointerWanted = down; pointerWantedPos = pos; }
        internal static void PressKey(KeyCode key) => keysQueued.Add(key);

        internal static void BeginFrame()
        {
            pointerWasDown = pointerDown;
            pointerDown = pointerWanted;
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
            pointerWantedPos = pointerPos = Vector2.zero;
            keysQueued.Clear();
            keysDown.Clear();
            keysUp.Clear();
        }

        /// Mouse button 0 follows the host's pointer: down on its first frame, up on the frame after release.
        public static Vector3 mousePosition => pointerPos;
        public static bool GetMouseButton(int button) => button == 0 && pointerDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && pointerDown && !pointerWasDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && !pointerDown && pointerWasDown;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }
}
