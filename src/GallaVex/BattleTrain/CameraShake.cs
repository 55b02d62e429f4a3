/*
 * Shakes the object's local position by random x and y offsets of up to amount for duration
 * seconds after shakecamera, then snaps back to rest. Calling it again mid-shake restarts the
 * timer but keeps the first rest position.
 */
using UnityEngine;

namespace GallaVex.BattleTrain
{
    public class CameraShake : MonoBehaviour
    {
        public float duration = 0.5f;
        public float amount = 0.3f;
        private float timeLeft;
        private Vector3 restPosition;

        public void shakecamera()
        {
            if (timeLeft <= 0)
            {
                restPosition = transform.localPosition;
            }
            timeLeft = duration;
        }

        void Update()
        {
            if (timeLeft > 0)
            {
                timeLeft -= Time.deltaTime;
                transform.localPosition = timeLeft > 0
                    ? restPosition + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0)
                    : restPosition;
            }
        }
    }
}
