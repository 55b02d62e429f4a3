using UnityEngine;

public class Language_Screen : MonoBehaviour {

  // language: English, Chinese, Dutch, Japanese, Portuguese, French or Arabic.
  public void ButtonClicked(string language) {
    Game_Controller.Instance.ref_soundController._BtnSound();
    PlayerPrefs.SetString("setlanguage", language);
  }
}
