// Stand-in for the Unity engine: keys and mouse, set by the host.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) { return Engine.held.Contains(key) || Engine.down.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }
    }
}
