/*
 * Top bar shown over the menus, with gold and gem counts, navigation and ad buttons. It subscribes
 * UpdateTopbar to ActionHandler.ref_UpdateUI while enabled, so inventory changes refresh the
 * counts. Exit and Back share one slot: ChangeButton swaps which one is visible. The Escape key
 * follows the same choice, opening the exit dialog when Exit is showing and going back a screen
 * otherwise.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TopBarUI : MonoBehaviour {

  public GameObject BackButton;
  public GameObject ExitButton;
  public Text Gold_text;
  public Text Gems_Text;
  public GameObject ref_video_panel;

  private void OnEnable() {
    // Unsubscribed again in OnDisable, so a hidden bar is not updated through the delegate.
    ActionHandler.ref_UpdateUI += UpdateTopbar;
  }
  private void OnDisable() {
    ActionHandler.ref_UpdateUI -= UpdateTopbar;
  }
  public void UpdateTopbar() {
    Gold_text.text = PlayerPrefs.GetInt("Gold", 0).ToString();
    Gems_Text.text = PlayerPrefs.GetInt("Gems", 0).ToString();
  }

  void Start() {
    Game_Controller.Instance.ref_TopBarUI = this;
    UpdateTopbar();
  }

  public void ButtonClicked(string name) {
    // Blocks every top-bar button while the store purchase popup is open.
    if (Constants.isDialougeScreen)
    {
      return;
    }
    StartCoroutine(butttonClick(name));
  }

  IEnumerator butttonClick(string name) {
    Game_Controller.Instance.ref_soundController._BtnSound();
    yield return new WaitForSeconds(0.1f);
    switch (name) {
      case "Back":
        Game_Controller.Instance.ref_UIScreens.BackPressed();
        Debug.Log("back is pressed now");
        break;
      case "Store":
        Game_Controller.Instance.ref_MainMenuUI.isplaypressed = false;
        Game_Controller.Instance.ref_UIScreens.setScreen(3);
        break;
      case "IAP":
        Game_Controller.Instance.ref_UIScreens.setScreen(4);
        break;
      case "Exit":
        MoPubAds.showAd(MoPubAds._interstitialOnPause);
        // Forwards to the main menu, which opens its exit dialog without playing a second click
        // sound.
        Game_Controller.Instance.ref_MainMenuUI.ButtonClicked(name);
        break;
      case "MoreApps":
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
        break;
      case "Reward":
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        ref_video_panel.SetActive(true);
        break;
      case "LeaderBoard":
        break;
    }
  }

  public void ChangeButton() {
    // With Exit hidden, shows Exit and hides Back; otherwise does the opposite, so two calls
    // restore the original state.
    if (!ExitButton.activeSelf)
    {
      ExitButton.SetActive(true);
      BackButton.SetActive(false);
    }
    else
    {
      ExitButton.SetActive(false);
      BackButton.SetActive(true);
    }
  }

  void Update() {
    // Plays the sound here directly, since neither path below goes through this class's
    // butttonClick.
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      Game_Controller.Instance.ref_soundController._BtnSound();
      if (ExitButton.activeSelf)
      {
        Game_Controller.Instance.ref_MainMenuUI.ButtonClicked("Exit");
      }
      else
      {
        Game_Controller.Instance.ref_UIScreens.BackPressed();
      }
    }
  }
}
