// Stand-in for the Unity engine: a UI text; draws nothing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
