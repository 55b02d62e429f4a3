/*
 * Settings dialog for sound, music and control sensitivity, all stored through Game_Controller's
 * Constants. Each time the dialog opens, the slider is reloaded from the stored value, and
 * Set_Sensitivity writes the slider back. The Sound and Music buttons pass 1 or 0 to the matching
 * setter depending on the current status, then ChangeSprite redraws both buttons from the stored
 * statuses.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Setting_Screen : MonoBehaviour {

  public GameObject Sound_btn;
  public GameObject Music_btn;

  public Sprite OnSprite;
  public Sprite OffSprite;
  public Slider sensitivity_Slider;
  bool enable;

  void OnEnable() {
    // Reloaded on every enable rather than once, so the slider reflects any change made elsewhere
    // since the dialog was last open.
    sensitivity_Slider.value = Game_Controller.Instance.ref_Constants._Get_Sensitivity_Bar();
  }
  // Use this for initialization
  void Start() {
    ChangeSprite();
  }

  public void Set_Sensitivity() {
    float value = sensitivity_Slider.value;
    Game_Controller.Instance.ref_Constants._Set_Sensitivity_Bar(value);
  }

  public void ButtonClicked(string name) {
    Debug.Log("name is " + name);

    StartCoroutine(butttonClick(name));
  }

  IEnumerator butttonClick(string name) {
    Game_Controller.Instance.ref_soundController._BtnSound();
    yield return new WaitForSeconds(0.1f);
    switch (name) {
      case "OK":
        this.gameObject.SetActive(false);
        break;
      case "Sound":
        // The value passed is chosen from the status read before the change: 1 when it reads true,
        // 0 otherwise.
        if (Game_Controller.Instance.ref_Constants._Get_Sound_Status())
        {
          Game_Controller.Instance.ref_Constants._Set_Sound_Status(1);
        }
        else
        {
          Game_Controller.Instance.ref_Constants._Set_Sound_Status(0);
        }
        ChangeSprite();
        break;
      case "Music":
        if (Game_Controller.Instance.ref_Constants._Get_Music_Status())
        {
          Game_Controller.Instance.ref_Constants._Set_Music_Status(1);
        }
        else
        {
          Game_Controller.Instance.ref_Constants._Set_Music_Status(0);
        }
        ChangeSprite();
        break;
    }
  }

  /// <summary>
  /// Reads both statuses fresh from Constants each time, so the sprites follow the stored state
  /// rather than the last button pressed.
  /// </summary>
  void ChangeSprite() {
    if (Game_Controller.Instance.ref_Constants._Get_Music_Status())
    {
      Music_btn.GetComponent<Image>().sprite = OnSprite;
    }
    else
    {
      Music_btn.GetComponent<Image>().sprite = OffSprite;
    }

    if (Game_Controller.Instance.ref_Constants._Get_Sound_Status())
    {
      Sound_btn.GetComponent<Image>().sprite = OnSprite;
    }
    else
    {
      Sound_btn.GetComponent<Image>().sprite = OffSprite;
    }
  }

}
