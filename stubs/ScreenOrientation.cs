// Stand-in for the Unity engine: screen orientations.
namespace UnityEngine
{
    public enum ScreenOrientation { Portrait = 1, AutoRotation = 5 }
}
