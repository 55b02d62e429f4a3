/*
 * Plays the required ParticleSystem on the first Update after Shoot is set to true, then clears
 * the flag.
 */
using UnityEngine;

namespace GallaVex.BattleTrain
{
    [RequireComponent(typeof(ParticleSystem))]
    public class ParticleShooter : MonoBehaviour
    {
        [HideInInspector]
        public bool Shoot;

        // Fires once each time Shoot is set.
        void Update()
        {
            if (Shoot)
            {
                GetComponent<ParticleSystem>().Play();
                Shoot = false;
            }
        }
    }
}
