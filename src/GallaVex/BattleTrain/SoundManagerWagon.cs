/*
 * Plays the wagon's AudioSource with the volume and pitch of the sound controller's wagon source,
 * then keeps playback in step with the volume.
 */
using UnityEngine;

namespace GallaVex.BattleTrain
{
    [RequireComponent(typeof(SplineWalkerWagon))]
    [RequireComponent(typeof(ParticleShooter))]
    [RequireComponent(typeof(AudioSource))]
    [RequireComponent(typeof(Animator))]

    public class SoundManagerWagon : MonoBehaviour
    {

        [HideInInspector]
        private new AudioSource audio;
        // Use this for initialization
        void Start()
        {
            audio = GetComponent<AudioSource>();
            // Volume and pitch are copied only here, so later changes to the shared source are not
            // picked up.
            audio.volume = Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceWagon.volume;
            audio.pitch = Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceWagon.pitch;
            audio.Play();
            
        }
        private void Update()
        {
            // A volume of 0 stops playback; any positive volume restarts it if it has stopped.
            if(audio.volume>0)
            {
                if (!audio.isPlaying)
                {
                    audio.Play();

                }

            }
            else
            {
                if (audio.isPlaying)
                {
                    audio.Stop();

                }
            }
        }

    }
}
