/*
 * Drives the store screen's category tabs, item buttons and purchase popup. Tab buttons set
 * currentpannel, which SubItemClicked later passes along with the child index to
 * Store_Inventroy.ItemClicked. That call sets Constants.isValidPurchase and then calls
 * popUP_Status here, which shows either the success buttons or the not-enough-cash buttons. While
 * the popup is shown, Constants.isDialougeScreen is true, and TopBarUI ignores its buttons.
 */
using System.Collections;
using UnityEngine;

public class Store_ScreenUI : MonoBehaviour {

  //0- Ammo
  //1- Weapons
  //2- Grenades
  //3- Vehicle
  //4- Healthkits
  public GameObject[] ref_Btns;
  public GameObject[] ref_Pannles;
  public GameObject Video_Dialouge;
  public GameObject congrats_Dialouge_Btns;
  public GameObject not_Enough_Cash_Dialouge_Btns;
  public GameObject videoBtn;
  int currentpannel;
  int previouspannel;

  public GameObject IsPurchaseSuccessDialouge;
  public GameObject Continue_Btn;
  public GameObject LoadingScreen;

  private void OnEnable() {
    LoadingScreen.SetActive(false);
    congrats_Dialouge_Btns.SetActive(false);
    not_Enough_Cash_Dialouge_Btns.SetActive(false);
    Game_Controller.Instance.ref_Store_ScreenUI = this;
    // Each time the store opens, the selected category resets to 1, the weapons category, so an
    // item click before any tab click is treated as a weapon.
    currentpannel = 1;
    previouspannel = 0;
  }
  void Start() {
    videoBtn.SetActive(false);
  }

  public void ButtonClicked(int ItemIndex) {
    StartCoroutine(butttonClick(ItemIndex));
  }
  public void SubItemClicked(int Index) {
    StartCoroutine(SubItemClick(Index));
  }

  public void BasicButtonClicked(string name) {
    StartCoroutine(BaiscButtonClick(name));
  }

  IEnumerator SubItemClick(int ChildIndex) {
    Game_Controller.Instance.ref_soundController._BtnSound();
    yield return new WaitForSeconds(0.1f);
    // Uses the tab selected last, so the same child index means different items in different
    // categories.
    Game_Controller.Instance.ref_Store_Inventory.ItemClicked(currentpannel, ChildIndex);
    Debug.Log("the child index is equal to = " + ChildIndex);
  }

  //get Parent Index
  IEnumerator butttonClick(int ParentIndex) {
    Game_Controller.Instance.ref_soundController._BtnSound();
    yield return new WaitForSeconds(0.1f);
    previouspannel = currentpannel;
    currentpannel = ParentIndex;
  }

  /// <summary>
  /// The status argument controls only visibility. Which button set shows depends on
  /// Constants.isValidPurchase, so that flag must be set before this is called.
  /// </summary>
  public void popUP_Status(bool status) {
    if (Constants.isValidPurchase)
    {
      congrats_Dialouge_Btns.SetActive(true);
      not_Enough_Cash_Dialouge_Btns.SetActive(false);
    }
    else
    {
      congrats_Dialouge_Btns.SetActive(false);
      not_Enough_Cash_Dialouge_Btns.SetActive(true);
    }
    IsPurchaseSuccessDialouge.SetActive(status);
    Constants.isDialougeScreen = status;
  }

  IEnumerator BaiscButtonClick(string name) {
    Game_Controller.Instance.ref_soundController._BtnSound();
    yield return new WaitForSeconds(0.1f);
    switch (name) {
      case "Cancel":
        // Hiding the popup first also clears isDialougeScreen, so the top bar responds again.
        popUP_Status(false);
        if (this.gameObject.GetComponent<Store_Selection_Handler>().isweaponactive)
        {
          this.gameObject.GetComponent<Store_Selection_Handler>().Basic_Store_Settings();
        }
        break;
      case "Store":
        popUP_Status(false);
        // Screen 4 is also the screen that TopBarUI's IAP button opens.
        Game_Controller.Instance.ref_UIScreens.setScreen(4);
        break;
      case "Video":
        Video_Dialouge.SetActive(true);
        break;

    }
  }

  void ChangePannel(int Index) { }

  // Update is called once per frame
  void Update() {

  }
  public void continueBtn() {
    Game_Controller.Instance.ref_soundController._BtnSound();
    LoadingScreen.SetActive(true);
  }
}
