// Stand-in for Unity's Input, written from the game's callers, not from Unity's source.
// A key the host pressed (Host.PressKey) is down for the next frame.
namespace UnityEngine {
    public enum KeyCode { Escape }

    public static class Input {
        public static bool GetKeyDown(KeyCode key) => Runtime.keys.Contains(key);
    }
}
