using UnityEngine;

namespace GallaVex.BattleTrain
{
    // Cubic Bezier curves through points (local to this transform): 3n+1 points make n curves,
    // and t from 0 to 1 covers all of them.
    public class BezierSpline : MonoBehaviour
    {
        [SerializeField]
        public Vector3[] points;
        [SerializeField]
        public bool Loop;

        public Vector3 GetPoint(float t)
        {
            int i = Curve(ref t);
            float u = 1f - t;
            return transform.TransformPoint(points[i] * (u * u * u) + points[i + 1] * (3f * u * u * t)
                + points[i + 2] * (3f * u * t * t) + points[i + 3] * (t * t * t));
        }

        public Vector3 GetDirection(float t)
        {
            int i = Curve(ref t);
            float u = 1f - t;
            Vector3 derivative = (points[i + 1] - points[i]) * (3f * u * u) + (points[i + 2] - points[i + 1]) * (6f * u * t)
                + (points[i + 3] - points[i + 2]) * (3f * t * t);
            return transform.TransformDirection(derivative).normalized;
        }

        // Picks the curve that t falls in and makes t local to it; gives the curve's first point.
        int Curve(ref float t)
        {
            int curves = (points.Length - 1) / 3;
            t = Mathf.Clamp(t, 0f, 1f) * curves;
            int i = Mathf.FloorToInt(t);
            if (i >= curves)
            {
                i = curves - 1;
            }
            t -= i;
            return i * 3;
        }
    }
}
