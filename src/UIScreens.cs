/*
 * Switches between UI screens by index, keeping one active, and remembers visited screens for the
 * back button. setScreen is also reachable through ActionHandler.ref_UIScreens while this
 * component is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIScreens : MonoBehaviour {

  public Camera[] ref_cams;
  public Animator ref_anim;
  public GameObject[] ref_screens;
  int prev_Screen;
  int current_Screen;
  List<int> screenList;
  private void OnEnable() {
    ActionHandler.ref_UIScreens += setScreen;
  }

  private void OnDisable() {
    ActionHandler.ref_UIScreens -= setScreen;
  }
  // Use this for initialization
  void Start() {
    screenList = new List<int>();
    Game_Controller.Instance.ref_UIScreens = this;
  }

  public void setScreen(int screenIndex) {
    prev_Screen = current_Screen;
    current_Screen = screenIndex;
    ref_screens[prev_Screen].SetActive(false);
    ref_screens[current_Screen].SetActive(true);
    // Each screen index is kept at most once; for example, starting at 0, setScreen(2) then
    // setScreen(3) gives a history of [0, 2].
    if (!screenList.Contains(prev_Screen) && prev_Screen != screenIndex)
    {
      screenList.Add(prev_Screen);
    };
  }

  /// <summary>
  /// Returns to the last recorded screen and removes it from the history. In the example above,
  /// Back shows screen 2 and leaves [0]. With an empty history it does nothing.
  /// </summary>
  public void BackPressed() {
    if (screenList.Count == 0)
    {
      return;
    }
    int listElement = screenList.Count - 1;
    if (listElement <= 0)
    {
      listElement = 0;
    }
    prev_Screen = current_Screen;
    ref_screens[current_Screen].SetActive(false);
    current_Screen = screenList[listElement];
    ref_screens[current_Screen].SetActive(true);
    screenList.Remove(current_Screen);
  }
}
