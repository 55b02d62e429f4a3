// Stand-in for the Unity engine: a scene load whose progress rises over a few frames.
namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string sceneName;

        public float progress { get; internal set; }
    }
}
