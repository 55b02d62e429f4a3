// Stand-in for the Unity engine: a UI image; draws nothing.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;

        public void SetNativeSize() { }
    }
}
