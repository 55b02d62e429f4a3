// Stand-in for the Unity engine: the keys the scripts read.
namespace UnityEngine
{
    public enum KeyCode { C, E, S, W, X, Escape, UpArrow, DownArrow }
}
