// Stand-in for the Unity engine: object flags.
namespace UnityEngine
{
    public enum HideFlags { None = 0, DontSave = 52 }
}
