// Stand-in for the Unity engine: a named picture asset with no pixels.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
