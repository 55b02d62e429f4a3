/*
 * Keeps one persistent instance, registers it on Game_Controller, and stores rotation sensitivity,
 * sound and music settings in PlayerPrefs. Setting sound or music also calls the sound controller
 * right away, so Game_Controller's ref_soundController must be set before these setters run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Constants : MonoBehaviour
{
    public static bool isDialougeScreen, isValidPurchase;
    private static Constants _instance;
    
    

   

	// Use this for initialization
    
	void Awake()
    {
        // A second copy arriving with a later scene destroys itself, leaving the registered
        // instance in place.
        if (!_instance)
        {
            
            _instance = this;
            Singleton<Game_Controller>.Instance.ref_Constants = _instance;
            DontDestroyOnLoad(gameObject);
          
        }
        else
        {
            Destroy(this.gameObject);
        }

    }
    void Start()
    {





    }
    public void _Set_Sensitivity_Bar(float value)
    {

        PlayerPrefs.SetFloat("Rotation_Sensitivity", value);



    }
    public float _Get_Sensitivity_Bar()
    {


        return PlayerPrefs.GetFloat("Rotation_Sensitivity", 0.5f);
    }
    public void _Set_Sound_Status(int soundValue)
    {
        // Values above 1 become 1; negatives are stored as given.
        if (soundValue > 1)
        {

            soundValue = 1;

        }
        PlayerPrefs.SetInt("SoundValue", soundValue);
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();

    }
    public bool _Get_Sound_Status()
    {
        // A stored 0 means on, so a fresh install with no key reads as sound enabled.
        bool sound = PlayerPrefs.GetInt("SoundValue", 0) == 0 ? true : false;

        return sound;
    }
    public void _Set_Music_Status(int musicValue)
    {
        if (musicValue > 1)
        {

            musicValue = 1;

        }
        PlayerPrefs.SetInt("MusicValue", musicValue);

        // Same convention as sound: 0 plays the background track, and any other stored value stops
        // it.
        if(musicValue == 0)
        {

            Singleton<Game_Controller>.Instance.ref_soundController.Play_backGroundMusic();
        }
        else
        {
            Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.Stop();

        }
    }
    public bool _Get_Music_Status()
    {
        bool music = PlayerPrefs.GetInt("MusicValue", 0) == 0 ? true : false;
       
        return music;
    }

}
