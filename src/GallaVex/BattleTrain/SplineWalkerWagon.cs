/*
 * Moves a wagon along the Bezier spline named in its own GameObject name, offset from the train
 * position by a number also read from the name. Each frame while operative is true, it advances
 * progress automatically or copies the manager's per-spline train position. It then folds the
 * value into 0 to 1 by mode, remaps it with rail.Sample and places the wagon. CenturionController
 * reads splineIndex to decide whether clicks toggle the wagon.
 */
using UnityEngine;

namespace GallaVex.BattleTrain
{
    public class SplineWalkerWagon : MonoBehaviour
    {

        [HideInInspector]
        public BezierSpline spline;
        [HideInInspector]
        private BezierSpline[] splineObj;
        [HideInInspector]
        public float duration;
        [HideInInspector]
        public float progress;
        [HideInInspector]
        public bool lookForward;
        [HideInInspector]
        public splineWalkerMode mode;
        [HideInInspector]
        private RailwaysSplineManager rail;
        [HideInInspector]
        private string[] nameParts;
        [HideInInspector]
        private float offsetWagon;
        [HideInInspector]
        public bool goingForward = true;
        /// <summary>
        /// Stays 1 unless the matching spline is named "SPLINE_A".
        /// </summary>
        [HideInInspector]
        public int splineIndex = 1;

        /// <summary>
        /// Setting this false freezes the wagon where it is, since Update then does nothing.
        /// </summary>
        [SerializeField]
        public bool operative = true;

        private void Start()
        {

            rail = FindObjectOfType<RailwaysSplineManager>();
            splineObj = FindObjectsOfType<BezierSpline>();
            // Part 0 is the spline's object name and part 1 the wagon offset, so "SPLINE_B-0.25-1"
            // puts the wagon at progress 0.25. A name with no second part throws when part 1 is
            // read.
            nameParts = gameObject.transform.name.Split('-');


            foreach (BezierSpline splines in splineObj)
            {

                if (nameParts[0].Equals(splines.gameObject.name))
                {
                    spline = splines;
                    switch (spline.gameObject.name)
                    {
                        case "SPLINE_A":
                            splineIndex = 0;
                            break;
                        case "SPLINE_B":
                            splineIndex = 1;
                            break;

                    }
                }
            }

            float test = 0f;
           // A non-numeric part 1 leaves the offset at 0.
           if(float.TryParse(nameParts[1], out test))
            {
                offsetWagon = float.Parse(nameParts[1]);

            }
            else
            {
                offsetWagon = 0f;
            }

            progress = offsetWagon;
        }



        public enum splineWalkerMode { Once, Loop, PingPong }
        private void Update()
        {
            if (operative)
            {

                float trainPosition = 0;

                // Splines with any other name read a train position of 0.
                var name = spline.gameObject.name;
                if (name.Equals("SPLINE_A"))
                {
                    trainPosition = rail.trainPositionA;
                }
                else if (name.Equals("SPLINE_B"))
                {
                    trainPosition = rail.trainPositionB;
                }
                if (goingForward)
                {
                    if (rail.trainAutomatic)
                    {
                        progress += Time.deltaTime * rail.trainSpeed / duration;
                    }
                    else
                    {
                        // Manual mode keeps each wagon at the train position plus its own offset,
                        // e.g. 0.5 + 0.25 = 0.75.
                        progress = trainPosition + offsetWagon;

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
                            // PingPong reflects the overshoot, e.g. 1.1 becomes 0.9, and reverses
                            // travel.
                            progress = 2f - progress;
                            goingForward = false;
                        }
                    }
                    // Going forward, a value below 0 wraps up by one, e.g. -0.2 becomes 0.8.
                    if (progress < 0f)
                    {

                        progress += 1f;
                        goingForward = true;
                    }
                }
                else
                {
                    if (rail.trainAutomatic)
                    {
                        progress -= Time.deltaTime * rail.trainSpeed / duration;
                    }
                    else
                    {
                        progress = trainPosition + offsetWagon;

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

                        // Going backward, a value below 0 is reflected and travel turns forward
                        // again.
                        progress = -progress;
                        goingForward = true;
                    }

                }


                // The manager's entry for this spline index turns progress into the parameter t
                // used by GetPoint and GetDirection.
                float t = rail.Sample(rail.splineFixed[splineIndex], progress);


                Vector3 position = spline.GetPoint(t);
                transform.position = position;

                if (lookForward)
                {
                    transform.LookAt(position + spline.GetDirection(t));

                }

                // This runs after the lookForward turn, so wagons on SPLINE_A face against the
                // spline direction whether or not lookForward is set.
                if (spline.name.Equals("SPLINE_A"))
                {
                    transform.LookAt(position - spline.GetDirection(t));


                }
            }
        }
    }

}
