using UnityEngine;

namespace GallaVex.BattleTrain {
	[RequireComponent(typeof(AudioSource))]
	public class SoundManager : MonoBehaviour {

		[HideInInspector]
		private AudioSource[] audios;
		[Header("----Ambiental Sound & Music----")]
		[Space(10)]
		[SerializeField]
		public AudioClip [] sfxclips;		// Sound Array for Ambiental sound
		[SerializeField]
		public AudioClip [] Musicclips;		// Sound Array for Background Music
	
		[Header("----SFX----")]
		[Space(10)]
		[SerializeField]
		public AudioClip [] impactClips; // Sound array for damages and impacts

	    void Start () {
		
	       audios=GetComponents<AudioSource>();
			
			
			if(sfxclips.Length>0)
			{
				
				// Play a random effext from mechanical effects... 
				audios[0].clip=sfxclips[Random.Range(0,sfxclips.Length)];
				audios[0].Play();
			}
			
			if(Musicclips.Length>0)
			{
				// Play a random BackgrounMusic
				audios[1].clip=Musicclips[Random.Range(0,Musicclips.Length)];
				audios[1].Play();
			
			}


		}

		// When hit happen during certain time 
		public void playImpactBullets()
		{
			audios[2].clip=impactClips[Random.Range(0,impactClips.Length)];
			audios[2].Play();
		}
		public void stopImpactBullets()
		{
			audios[2].Stop();
		}
	}
}
