/*
 * Loading screen that starts an asynchronous scene load after 0.2 seconds and shows its progress
 * as a fill bar and a percentage. For the mainUI scene type, it also picks a background sprite
 * from the stored language setting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class loadingScene : MonoBehaviour {
  public GameObject ref_Loadig_Bar;
  public Text ref_Loadig_Bar_percentage;
  AsyncOperation ref_Loading_Sync;
  bool canLoad = false;
  public bool isGamePlay = false;
  public string next_Scene;
  public enum SceneType
  {
    none, home, restart, mainUI
  }
  public string[] ref_sceneList;
  public SceneType ref_selectSceneType;
  public Image BG_Image;
  public Sprite[] Bg_Sprites;
  void Start() {
    int a = 0;
    Invoke("startnextScene", 0.2f);
    if (ref_selectSceneType.Equals(SceneType.mainUI))
    {
      // An unset or unlisted language leaves the index at 0. Bg_Sprites needs seven entries for
      // this mapping.
      switch (PlayerPrefs.GetString("setlanguage"))
      {
        case "English":
          a = 0;
          break;
        case "Chinese":
          a = 1;
          break;
        case "Dutch":
          a = 2;
          break;
        case "Japanese":
          a = 3;
          break;
        case "Portuguese":
          a = 4;
          break;
        case "French":
          a = 5;
          break;
        case "Arabic":
          a = 6;
          break;
      }
      BG_Image.sprite = Bg_Sprites[a];
    }
  }
  private void startnextScene() {
    if (isGamePlay)
    {
      ref_Loading_Sync = SceneManager.LoadSceneAsync("" + next_Scene);
    }
    else
    {
      // selected_Mission is 1-based, so mission 1 loads ref_sceneList[0].
      ref_Loading_Sync = SceneManager.LoadSceneAsync("" + ref_sceneList[Game_Controller.Instance.selected_Mission - 1]);
    }
    canLoad = true;
  }
  void Update() {
    // Gated by canLoad because ref_Loading_Sync stays null until startnextScene runs. A progress
    // of 0.45 shows as 45%.
    if (canLoad)
    {
      ref_Loadig_Bar.GetComponent<Image>().fillAmount = ref_Loading_Sync.progress;
      ref_Loadig_Bar_percentage.text = "" + Mathf.Round(ref_Loading_Sync.progress * 100f) + "%";
    }
  }
}
