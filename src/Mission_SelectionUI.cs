/*
 * Shows the mission list with lock icons and lets the player pick or buy missions. The count of
 * unlocked missions is read from PlayerPrefs in Awake, before Start uses it to mark that many
 * leading entries available and hide their lock images. Clicking a mission, numbered from 1, does
 * one of two things. If it is unlocked, it becomes the selected mission and the UI switches to
 * screen 2. If it is locked, its price is spent in gold through the store inventory and a result
 * popup is shown.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Mission_SelectionUI : MonoBehaviour {

  int availableMissions;
  public GameObject ref_popUP;
  public Text ref_heading;

  public Text ref_msg;

  [System.Serializable]
  public class Missions_Meta {
    public GameObject ref_mission;
    public GameObject ref_lockImg;
    public bool is_Available;
    public int price;
  }

  public Missions_Meta[] ref_total_missions;

  void OnEnable() {
    ref_popUP.SetActive(false);
  }

  void Awake() {
    // Defaults to 1 so the first mission is open on a fresh install, and is clamped so the loop
    // never marks more missions than exist; for example, a stored 7 with 5 missions becomes 5.
    availableMissions = PlayerPrefs.GetInt("UnlockedMissions", 1);
    if (availableMissions > ref_total_missions.Length)
    {
      availableMissions = ref_total_missions.Length;
    }
  }

  void unlockedMisssions() {
    for (int i = 0; i < ref_total_missions.Length; i++)
    {
      if (i < availableMissions)
      {
        ref_total_missions[i].is_Available = true;
        ref_total_missions[i].ref_lockImg.transform.gameObject.SetActive(false);
      }
      else
      {
        ref_total_missions[i].is_Available = false;
        ref_total_missions[i].ref_lockImg.transform.gameObject.SetActive(true);
      }
    }
  }

  void Start() {
    Game_Controller.Instance.ref_Mission_SelectionUI = this;
    Game_Controller.Instance.totalMissions = ref_total_missions.Length;
    unlockedMisssions();
  }

  public void ButtonClicked(int missionNO) {
    StartCoroutine(butttonClick(missionNO));
  }

  IEnumerator butttonClick(int mission_NO) {
    Game_Controller.Instance.ref_soundController._BtnSound();
    // Button numbers start at 1 while the array starts at 0, so mission 3 reads
    // ref_total_missions[2].
    int mission_index = mission_NO - 1;
    yield return new WaitForSeconds(0.1f);
    if (ref_total_missions[mission_index].is_Available)
    {
      Game_Controller.Instance.selected_Mission = mission_NO;
      Game_Controller.Instance.ref_UIScreens.setScreen(2);
      Debug.Log("here you are in if statement !");
    }
    else if (!ref_total_missions[mission_index].is_Available)
    {
      // The gold check comes first. Only on success is the lock removed, the price deducted and
      // Game_Controller told which mission number to record as unlocked.
      if (Game_Controller.Instance.ref_Store_Inventory.isValidPurchase(ref_total_missions[mission_index].price))
      {
        ref_total_missions[mission_index].is_Available = true;
        ref_total_missions[mission_index].ref_lockImg.transform.gameObject.SetActive(false);
        Game_Controller.Instance.ref_Store_Inventory.Consume_Total_Gold(ref_total_missions[mission_index].price);
        Game_Controller.Instance.unlockMissionNO(mission_NO);
        ref_heading.text = "Congratulation";
        ref_msg.text = "You have successfully unlocked the next Mission.";
        ref_popUP.SetActive(true);
      }
      else
      {
        ref_heading.text = "Not enough Coins";
        ref_msg.text = "Go to sotre and purchase some Coins.";
        ref_popUP.SetActive(true);
      }
    }
  }
  public void Disable_POPUP() {
    Game_Controller.Instance.ref_soundController._BtnSound();
    ref_popUP.SetActive(false);
  }
}
