// Stand-in for the Unity engine: a named sound asset with no samples.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
