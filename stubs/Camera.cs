// Stand-in for the Unity engine: a plain mapping of the world's x and y to the screen, ten pixels a
// unit around the screen's centre, with depth along z; rays go back along +z.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float pixelsPerUnit = 10f;

        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x * pixelsPerUnit + Screen.width / 2f, d.y * pixelsPerUnit + Screen.height / 2f, d.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = transform.position;
            var origin = new Vector3(p.x + (position.x - Screen.width / 2f) / pixelsPerUnit, p.y + (position.y - Screen.height / 2f) / pixelsPerUnit, p.z);
            return new Ray(origin, new Vector3(0f, 0f, 1f));
        }
    }
}
