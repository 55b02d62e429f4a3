/*
 * Moves a rail piece along the Bezier spline named in its own name, shifted by a fraction of the
 * rail, under RailwaysSplineManager's control. Each fixed step advances or sets a progress value
 * from 0 to 1 and folds it back into range by mode. It then remaps the value with rail.Sample and
 * places the transform at that spline point, optionally turning it along the curve.
 */
using UnityEngine;

namespace GallaVex.BattleTrain
{
    public class SplineWalkerRail : MonoBehaviour
    {

        [HideInInspector]
        public float progress;
        [HideInInspector]
        public bool lookForward;
        [HideInInspector]
        public splineWalkerMode mode;
        [HideInInspector]
        public RailwaysSplineManager rail;
        [HideInInspector]
        private BezierSpline spline;
        [HideInInspector]
        private BezierSpline[] splineObj;
        [HideInInspector]
        private float offsetCross;
        [HideInInspector]
        private int finalIndex;
        [HideInInspector]
        private float duration = 5f;
        [HideInInspector]
        bool goingForward = true;

        public void Start()
        {
            splineObj = FindObjectsOfType<BezierSpline>();
            rail = FindObjectOfType<RailwaysSplineManager>();
            // Name parts: 1 is the spline object's name, 2 the piece count and 3 this piece's
            // number. "Rail-SPLINE_A-10-3" gives an offset of 3 / 10 = 0.3, and both counts must
            // be integers.
            var nameParts = gameObject.transform.name.Split('-');

            float itemNumber = int.Parse(nameParts[3]);
            float itemCount = int.Parse(nameParts[2]);

            offsetCross = itemNumber / itemCount;

            foreach (BezierSpline splines in splineObj)
            {

                if (nameParts[1].Equals(splines.gameObject.name))
                {
                    spline = splines;
                    // Any other matching name leaves finalIndex at 0; if no spline matches, spline
                    // stays null.
                    switch (spline.gameObject.name)
                    {
                        case "SPLINE_A":
                            finalIndex = 0;
                            break;
                        case "SPLINE_B":
                            finalIndex = 1;
                            break;

                    }
                }
            }
           progress = offsetCross;
        }

        public enum splineWalkerMode { Once, Loop, PingPong }
        private void FixedUpdate()
        {
            
            if(goingForward)
            {
                if (rail.railAutomatic)
                {
                    // This runs in FixedUpdate, where Time.deltaTime is the fixed step. With
                    // duration 5 and railSpeed 1, progress covers the whole spline in 5 seconds.
                    progress += Time.deltaTime * rail.railSpeed / duration;
                }
                else
                {
                    // In manual mode progress follows the manager's position plus this piece's
                    // offset, so the pieces keep their spacing.
                    progress = rail.railPosition + offsetCross;

                }
                if (progress > 1f)
                {
                    if (mode == splineWalkerMode.Once)
                    {
                        progress = 1f;
                    }
                    else if (mode == splineWalkerMode.Loop)
                    {
                        progress -= 1f;
                    }
                    else
                    {
                        // PingPong reflects the overshoot, e.g. 1.2 becomes 0.8, and reverses
                        // direction.
                        progress = 2f - progress;
                        goingForward = false;
                    }
                }
                if (progress < 0f)
                {
                    // Going forward, a value below 0 wraps up by one, e.g. -0.1 becomes 0.9.
                    progress += 1f;
                }
            }
            else
            {
                if (rail.railAutomatic)
                {
                    progress -= Time.deltaTime * rail.railSpeed / duration;
                }
                else
                {
                    progress = rail.railPosition + offsetCross;

                }
                if (progress > 1f)
                {
                    if (mode == splineWalkerMode.Once)
                    {
                        progress = 1f;
                    }
                    else if (mode == splineWalkerMode.Loop)
                    {
                        progress -= 1f;
                    }
                    else
                    {
                        progress = 2f - progress;
                        goingForward = false;
                    }
                }
                if (progress < 0f)
                {
                   
                    // Going backward, a value below 0 is reflected, e.g. -0.1 becomes 0.1, and
                    // motion turns forward.
                    progress = -progress;
                    goingForward = true;
                }
            }
           
            // The rail.splineFixed entry chosen by finalIndex turns progress into the parameter t
            // passed to GetPoint and GetDirection.
            float t = rail.Sample(rail.splineFixed[finalIndex], progress);


            Vector3 position = spline.GetPoint(t);
            transform.position = position;

            if (lookForward)
            {
                transform.LookAt(position + spline.GetDirection(t));

            }

        }
    }
}
