// Stand-in for the Unity engine: a UI button; the host's commands click it.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
