/*
 * Runs the gameplay HUD. It registers itself on Game_Controller, preloads interstitial ads, and
 * handles the pause, resume, restart, next and home buttons. It also counts medikits kept in
 * PlayerPrefs under "health" and shows the end-of-level panels. Pausing sets Time.timeScale to 0,
 * so each button that leaves or resumes play sets it back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayCanvasPanel : MonoBehaviour {


   
    public GameObject ref_LoadingScreen, ref_informatin_Dailog, ref_boost;
    

    /// <summary>
    /// Index 0 is the pause panel, 1 the level-complete panel and 2 the level-failed panel.
    /// </summary>
    public GameObject[] ref_gameStatusPanel;
    [SpaceAttribute]
    public Text Available_health_Pack;
    public  Text ref_medikit_used;

    void Awake()
    {
        
        // Stops the background track as this panel wakes; skipped when no sound controller is
        // registered yet.
        if (Singleton<Game_Controller>.Instance.ref_soundController !=null)
                {
                    Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.Stop();
                }
    }
    void Start ()
        {
            
       
       

		
        MoPubAds.loadAd(MoPubAds._interstitialOnPause);
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
        Singleton<Game_Controller>.Instance.ref_GamePlayCanvas = this;
        // On level 1 the information dialog opens after 3 seconds and pauses play, and its "ok"
        // button then shows the health bars. Other levels show the bars at once.
        if (Singleton<Game_Controller>.Instance.selected_Level == 1)
        {
            
            Invoke("start_up", 3f);
           
             
        }
        else
        {

            
            Singleton<Game_Controller>.Instance.ref_Railway_spine_Manager.showHealthBar(true);
            
        }
        
	}

    public void _Restore_Player_Health()
    {
        // The two checks cannot both pass, since the first one does not change the count.
        if (PlayerPrefs.GetInt("health", 0) <= 0)
        {
            ref_medikit_used.enabled = true;
            ref_medikit_used.text = "You Have No more  MediKit";
            // Invoke uses scaled time, so while the game is paused the message stays until time
            // resumes.
            Invoke("Disable_text", 2);
        }
       
        if (PlayerPrefs.GetInt("health", 0) > 0)
        {
            PlayerPrefs.SetInt("health", PlayerPrefs.GetInt("health", 0) - 1);
            ref_medikit_used.enabled = true;
            ref_medikit_used.text = "You Have Used MediKit";
            Invoke("Disable_text", 2);
            // A medikit resets to 100 only the wagon that Game_Controller currently holds.
            Singleton<Game_Controller>.Instance.ref_centurionController.wagonHealth = 100;
            Debug.Log("Health of the player is " + Singleton<Game_Controller>.Instance.ref_centurionController.wagonHealth);
        }
        
       
    }
    void Disable_text()
    {
        ref_medikit_used.enabled = false;
    }

    void Update()
    {
        int player_health = PlayerPrefs.GetInt("health",0);
        // Refreshes the medikit count label every frame from PlayerPrefs.
        Available_health_Pack.text = string.Empty + player_health;
    }

    public void StartGame()
    {
       
      
        
    }

    void GameCompleteVoiceOver()
    {
        Singleton<Game_Controller>.Instance.ref_soundController.playGameComplete();
    }
    public void GameCompleted()
    {

        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);

        // GameComplete runs 6 seconds later in scaled time. It shows the ad preloaded here and
        // panel 1, unlocks the next level and pauses.
        Invoke("GameComplete", 6.0f);
        
    }
    public void GameFailed()
    {

        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);


        // GameFail follows 7 seconds later with the same ad, panel 2 and a pause.
        Invoke("GameFail",7);
        
    }
    private void GameComplete()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

        ref_gameStatusPanel[1].SetActive(true);
        // Progress is saved through Game_Controller's PlayerPrefs keys before time stops.
        Singleton<Game_Controller>.Instance.unlockNextLevel();
        GameCompleteVoiceOver();

        Time.timeScale = 0;

    }
    private void GameFail()
    {

        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        ref_gameStatusPanel[2].SetActive(true);
        Time.timeScale = 0;
    }
    public void ResetTime()
    {
        Time.timeScale = 1;
    }
    public void ButtonClicked(string name)
    {

        if (Singleton<Game_Controller>.Instance.ref_soundController !=null)
        {
            Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        }


        switch (name)
        {
            

            case "Pause":

                Singleton<Game_Controller>.Instance.ref_Railway_spine_Manager.showHealthBar(false);
                MoPubAds.showAd(MoPubAds._interstitialOnPause);

                Time.timeScale = 0;
                ref_gameStatusPanel[0].SetActive(true);
                break;
            case "Resume":

                // Reloads the pause interstitial after Pause has shown it.
                MoPubAds.loadAd(MoPubAds._interstitialOnPause);

                Singleton<Game_Controller>.Instance.ref_Railway_spine_Manager.showHealthBar(true);
                Time.timeScale = 1;
                ref_gameStatusPanel[0].SetActive(false);
                break;
            
            case "Home":
                // Time.timeScale is global and carries over scene loads, so it is reset before
                // leaving.
                Time.timeScale = 1;
                MoPubAds.showAd(MoPubAds._interstitialOnStartId);
                ref_LoadingScreen.SetActive(true);
                Application.LoadLevel("Main_MenuS");
                break;
            case "Restart":
                Time.timeScale = 1;
                MoPubAds.showAd(MoPubAds._interstitialOnStartId);
                SceneManager.LoadScene(Application.loadedLevelName);
                break;
            case "Next":
                Time.timeScale = 1;
                MoPubAds.showAd(MoPubAds._interstitialOnPause);
                ref_LoadingScreen.SetActive(true);
                // The scene is reloaded with selected_Level raised by one, which the new scene's
                // Start reads from Game_Controller.
                Singleton<Game_Controller>.Instance.selected_Level ++;
                SceneManager.LoadScene(Application.loadedLevelName);
                Debug.Log("Next button is clicked now");
                break;
            case "ok":
                Singleton<Game_Controller>.Instance.ref_Railway_spine_Manager.showHealthBar(true);
                ref_informatin_Dailog.SetActive(false);
                ResetTime();
                break;
            // Unrecognised names only play the button sound.
            default:
                break;

        }
    }
   
    void start_up()
    {
        ref_informatin_Dailog.SetActive(true);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Plays the button sound, then waits 0.1 seconds in scaled time; nothing follows the wait.
    /// </summary>
    IEnumerator butttonClick(string btn_name)
    {
        
            if (Singleton<Game_Controller>.Instance.ref_soundController !=null)
            {
                Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
            }


            

            yield return new WaitForSeconds(0.1f);
        
    
    }
}
