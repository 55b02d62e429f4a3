/*
 * The first Sound_Controller is kept across scene loads and handed to the Game_Controller
 * singleton, while later copies destroy their object. Button and game-complete clips play through
 * one shared SFX source, replacing its clip each time, and only while the constants report sound
 * on. Background music starts only while music is on.
 */
using UnityEngine;

public class Sound_Controller : MonoBehaviour
{
    public AudioSource ref_AudioSourceBG;
    public AudioSource ref_AudioSourceWagon;
    public AudioSource ref_AudioSourceSFX;
    public AudioClip btnClip;
    public AudioClip gameCompleteClip;
    private static Sound_Controller _instance;

    void Awake()
    {
        if (!_instance)
        {
            _instance = this;
            Singleton<Game_Controller>.Instance.ref_soundController = _instance;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public void _BtnSound()
    {
        PlaySFX(btnClip);
    }

    public void playGameComplete()
    {
        PlaySFX(gameCompleteClip);
    }

    void PlaySFX(AudioClip clip)
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
        {
            ref_AudioSourceSFX.clip = clip;
            ref_AudioSourceSFX.Play();
        }
    }

    public void Play_backGroundMusic()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status())
        {
            ref_AudioSourceBG.Play();
        }
    }
}
