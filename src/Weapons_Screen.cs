/*
 * Sells weapons by the index of the clicked button and shows a result dialog. Ownership is a
 * single number, WeaponsId in PlayerPrefs, which is treated as the highest weapon id bought so
 * far.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Weapons_Screen : MonoBehaviour {

  [System.Serializable]
  public class Weapons_Meta {
    public string Weapon_Name;
    public int Weapon_Id;
    public int Weapon_Price;
    public Sprite EquiptSprite;
  }

  public Weapons_Meta[] ref_Weapons_Meta;
  public GameObject IsPurchaseSuccesDialouge;
  public Text DialougeHeadingText;
  public Text DialougeDescriptionText;

  public void BasicButtonClicked(int gunClick) {
    StartCoroutine(BasicButtonClick(gunClick));
  }

  IEnumerator BasicButtonClick(int gunClick) {
    Game_Controller.Instance.ref_soundController._BtnSound();
    yield return new WaitForSeconds(0.1f);
  }

  public void ButtonClicked(int gunClick) {
    StartCoroutine(butttonClick(gunClick));
  }

  IEnumerator butttonClick(int gunClick) {
    Game_Controller.Instance.ref_soundController._BtnSound();
    yield return new WaitForSeconds(0.1f);
    int w_price = ref_Weapons_Meta[gunClick].Weapon_Price;
    int key = ref_Weapons_Meta[gunClick].Weapon_Id;
    bool validPurchase = Game_Controller.Instance.ref_Store_Inventory.isValidPurchase(w_price);
    // A weapon is sold only if gold covers its price and its id is above the stored one. For
    // example, with stored id 2 and 600 gold, buying id 3 at 500 leaves 100 gold and stores 3,
    // after which ids 2 and 3 no longer pass.
    if (validPurchase && Get_Weapons() < key)
    {
      Game_Controller.Instance.ref_Store_Inventory.Consume_Total_Gold(w_price);
      Set_Weapons(key);
      DialougeHeadingText.text = "Congrats";
      DialougeDescriptionText.text = "You Bought Successfully!";
      IsPurchaseSuccesDialouge.SetActive(true);
    }
    else
    {
      DialougeHeadingText.text = "Not Enough Cash";
      DialougeDescriptionText.text = "You Dont Have Enough Cash To Buy!";
      IsPurchaseSuccesDialouge.SetActive(true);
    }
  }

  void Start() { }

  void Update() { }

  //=========WeaponsList========
  public void Set_Weapons(int id) {
    PlayerPrefs.SetInt("WeaponsId", id);
  }
  /// <summary>
  /// Returns 0 when nothing is stored, so at first any weapon id above 0 can be bought.
  /// </summary>
  public int Get_Weapons() {
    return PlayerPrefs.GetInt("WeaponsId");
  }

}
