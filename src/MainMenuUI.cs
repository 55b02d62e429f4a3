/*
 * Runs the main menu: on load it requests three interstitial ads, shows or hides the remove-ads
 * button from the stored removeAds flag, registers itself with Game_Controller and starts the
 * background music. Menu buttons go through ButtonClicked, which plays the click sound, waits a
 * tenth of a second and then opens a dialog, switches the UI screen through ActionHandler or opens
 * a store page. The top bar's Exit/Back slot is shared with TopBarUI, so Play, Language and
 * re-enabling the menu each call ChangeButton to keep that toggle in step.
 */
using System.Collections;
using UnityEngine;

public class MainMenuUI : MonoBehaviour {

  public GameObject SettingDialouge;
  public GameObject ExitDialouge;
  public GameObject removeAdsButton;
  public GameObject Daily_Panel;
  /// <summary>
  /// Set in OnDisable, so the top-bar toggle in OnEnable runs only when the menu comes back after
  /// being hidden, not on its first enable.
  /// </summary>
  bool enable;
  public GameObject Video_Dialouge;
  public GameObject Language_Pannel;
  public bool isplaypressed = false;

  void OnEnable() {
    if (enable)
    {
      Game_Controller.Instance.ref_TopBarUI.ChangeButton();
      enable = false;
      Debug.Log("OnEnalbe called ");
    }
    isplaypressed = false;
    Language_Pannel.SetActive(false);
  }

  void OnDisable() {
    enable = true;
  }

  void Awake() {
    MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
    MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
    MoPubAds.loadAd(MoPubAds._interstitialOnPause);
    // A missing key means first launch: it is stored as 0 and the button is shown. A stored 1
    // hides the button, and any other stored value leaves the button as the scene set it.
    if (PlayerPrefs.HasKey("removeAds"))
    {
      PlayerPrefs.SetInt("removeAds", PlayerPrefs.GetInt("removeAds"));
      if (PlayerPrefs.GetInt("removeAds") == 1)
      {
        removeAdsButton.SetActive(false);
      }
    }
    else
    {
      PlayerPrefs.SetInt("removeAds", 0);
      removeAdsButton.SetActive(true);
    }
  }
  void Start() {
    Game_Controller.Instance.ref_MainMenuUI = this;
    Video_Dialouge.SetActive(false);
    SettingDialouge.SetActive(false);
    ExitDialouge.SetActive(false);
    Game_Controller.Instance.ref_soundController.Play_backGroundMusic();
  }

  private void ShowChart() {
    Debug.Log("showing chart boost ");
  }

  public void ButtonClicked(string name) {
    StartCoroutine(butttonClick(name));
  }
  private void showInterstitail() {

  }
  IEnumerator butttonClick(string name) {
    // TopBarUI plays the click sound before forwarding Exit here, so skipping it for Exit avoids a
    // doubled sound.
    if (name != "Exit")
    {
      Game_Controller.Instance.ref_soundController._BtnSound();
    }
    yield return new WaitForSeconds(0.1f);
    switch (name) {
      case "Play":
        Game_Controller.Instance.ref_TopBarUI.ChangeButton();
        ActionHandler.setUIScreen(2);
        break;
      case "MoreApps":
        break;
      case "RateUs":
        break;
      case "Setting":
        SettingDialouge.SetActive(true);
        break;
      case "FreeCoins":
        Video_Dialouge.SetActive(true);
        break;
      case "Exit":
        ExitDialouge.SetActive(true);
        break;
      case "Daily_Reward":
        Daily_Panel.SetActive(true);
        break;
      case "Game_Featured":
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stunts.bike.fighting.race");
        break;
      case "Language":
        ActionHandler.setUIScreen(6);
        Game_Controller.Instance.ref_TopBarUI.ChangeButton();
        break;
    }
  }

  /// <summary>
  /// Waits a fixed 8 seconds, then reports connected only if the ping finished within that time.
  /// </summary>
  IEnumerator CheckForConnection() {
    Ping png = new Ping("8.8.8.8");
    float startTime = Time.time;
    while (Time.time < startTime + 8f) {
      yield return new WaitForSeconds(0.1f);
    }
    if (png.isDone)
    {
      print("Connected!");
    }
    else
    {
      print("Not Connected!");
    }
  }
}
