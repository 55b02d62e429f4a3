/*
 * Keeps the player's gold, gems, armor, medkit count and owned weapons in PlayerPrefs and handles
 * store purchases. The inventory type array is indexed by category, and index 1 is treated as
 * weapons throughout. Weapons are either owned or not, while items in other categories add a
 * quantity to a PlayerPrefs key. The Set/Consume gold methods and the Set methods for gems, armor,
 * medkits and items call UpdateUI, which fires ActionHandler.Update_UI so subscribers such as
 * TopBarUI reread the stored totals. Purchases record their outcome in Constants.isValidPurchase
 * before asking Store_ScreenUI to show the popup, which reads that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store_Inventroy : MonoBehaviour {

  [System.Serializable]
  public class Inventory_Types {
    public string inventory_name;
    public string _PlayerPrefesKey;
    public Inventory_subTypes[] ref_Inventory_Sub_Types;
  }
  [System.Serializable]
  public class Inventory_subTypes {
    public string inventory_Sub_name;
    public Button ref_obj;
    public Text equipped_text;
    public Text ref_quantityText;
    public Text ref_priceText;
    public int price;
    public int quantity;
  }

  [System.Serializable]
  public class ref_IAP_Meta {
    public string Product_Name;
    public int Product_Price;
    public int Product_Quantity;
  }

  public Inventory_Types[] ref_Inventory_Types;

  public ref_IAP_Meta[] ref_IAP_Data;

  int Parent_Index;
  public Text ref_Armor_Text;
  public Text ref_Madikit_Text;

  private static Store_Inventroy _instance;
  // Use this for initialization
  void Start() {
    // On first launch only, grants one medkit; the First_Time key stops this from repeating.
    if (PlayerPrefs.GetInt("First_Time", 0) == 0)
    {
      Set_Madikit(1);
      PlayerPrefs.SetInt("First_Time", 1);
    }
    Game_Controller.Instance.ref_Store_Inventory = this;
    UpdateUI();
    // Marks the first two weapons as owned on every start, both by index under the Weapon_Sub_Item
    // keys and by name, so they show as equipped and cannot be bought.
    for (int i = 0; i < 2; i++)
    {
      Set_WeaponsList(i);
      string keyInv = ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].inventory_Sub_name;
      unlockWeapon(keyInv);
      UpdateGunStatus();
    }
  }

  void OnEnable() {
    UpdateGunStatus();
  }

  #region Gold and gems management
  public void Set_Total_Gold(int GoldValue) {
    // Zero or negative amounts become 0, so this can only add gold; the same rule holds for gems,
    // armor and medkits.
    if (GoldValue <= 0)
    {
      GoldValue = 0;
    }
    PlayerPrefs.SetInt("Gold", Get_Total_Gold() + GoldValue);
    UpdateUI();
  }

  /// <summary>
  /// Does not check the balance itself; callers check isValidPurchase first.
  /// </summary>
  public void Consume_Total_Gold(int GoldValue) {
    if (GoldValue <= 0)
    {
      GoldValue = 0;
    }
    PlayerPrefs.SetInt("Gold", Get_Total_Gold() - GoldValue);
    UpdateUI();
    Debug.Log("updated gold value");
  }

  public int Get_Total_Gold() {
    return PlayerPrefs.GetInt("Gold");
  }

  public void Set_Total_Gems(int GemsValue) {
    if (GemsValue <= 0)
    {
      GemsValue = 0;
    }
    PlayerPrefs.SetInt("Gems", Get_Total_Gems() + GemsValue);
    UpdateUI();
  }

  public int Get_Total_Gems() {
    return PlayerPrefs.GetInt("Gems");
  }
  #endregion

  void UpdateUI() {
    ActionHandler.Update_UI();
    ref_Madikit_Text.text = Get_Madikit().ToString();
  }

  public void Set_Inventory(string key, int quantity) {
    // Adds to the existing count under the key, starting from 0 when the key is absent.
    PlayerPrefs.SetInt("" + key, PlayerPrefs.GetInt("" + key, 0) + quantity);
    UpdateUI();
  }

  public bool isValidPurchase(int price) {
    // An equal amount of gold is enough: with 100 gold, an item priced 100 passes and leaves 0.
    return (Get_Total_Gold() >= price) ? true : false;
  }

  public void unlockWeapon(string unlockedWeaponString) {
    PlayerPrefs.SetInt(unlockedWeaponString, 1);
  }

  /// <summary>
  /// Owned weapons get a disabled button and visible equipped text; unowned weapons get the
  /// reverse.
  /// </summary>
  public void UpdateGunStatus() {
    for (int i = 0; i < ref_Inventory_Types[1].ref_Inventory_Sub_Types.Length; i++)
    {
      if (Get_Weapon_Status(i) == 1)
      {
        ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].ref_obj.GetComponent<Button>().interactable = false;
        ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].equipped_text.enabled = true;
      }
      else
      {
        ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].ref_obj.GetComponent<Button>().interactable = true;
        ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].equipped_text.enabled = false;
      }
    }
  }
  public void ItemClicked(int Parent_Index, int Child_Index) {
    int itemPrice = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].price;
    int itemQua = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].quantity;
    string keyInv = ref_Inventory_Types[Parent_Index].ref_Inventory_Sub_Types[Child_Index].inventory_Sub_name;
    string keyPl = ref_Inventory_Types[Parent_Index]._PlayerPrefesKey;

    // For weapons, an owned item that is affordable matches neither branch, so nothing is charged
    // and no popup is shown.
    if (Parent_Index == 1)
    {
      if (isValidPurchase(itemPrice) && !Is_Weapons_Already_Purchased(Child_Index))
      {
        Debug.Log("purchased successfully");
        Set_WeaponsList(Child_Index);
        Consume_Total_Gold(itemPrice);
        unlockWeapon(keyInv);
        Constants.isValidPurchase = true;
        UpdateGunStatus();
        Game_Controller.Instance.ref_Store_ScreenUI.popUP_Status(true);
      }
      else if (!isValidPurchase(itemPrice))
      {
        Debug.Log("purchased failed");
        Constants.isValidPurchase = false;
        Game_Controller.Instance.ref_Store_ScreenUI.popUP_Status(true);
      }
    }
    // Non-weapon items can be bought repeatedly, and each purchase adds the item's quantity to the
    // category's PlayerPrefs key; for example, two purchases of a quantity-5 pack add 10.
    if (Parent_Index != 1)
    {
      if (isValidPurchase(itemPrice))
      {
        Consume_Total_Gold(itemPrice);
        Set_Inventory(keyPl, itemQua);
        Constants.isValidPurchase = true;
        Game_Controller.Instance.ref_Store_ScreenUI.popUP_Status(true);
      }
      else
      {
        Constants.isValidPurchase = false;
        Game_Controller.Instance.ref_Store_ScreenUI.popUP_Status(true);
      }
    }
  }

  #region Armor Management
  public void Set_Armor(int value) {
    if (value <= 0)
    {
      value = 0;
    }
    PlayerPrefs.SetInt("Armor", Get_Armor() + value);
    UpdateUI();
  }

  public int Get_Armor() {
    return PlayerPrefs.GetInt("Armor");
  }
  #endregion

  #region Madikit Management
  public void Set_Madikit(int value) {
    if (value <= 0)
    {
      value = 0;
    }
    PlayerPrefs.SetInt("Madikit", Get_Madikit() + value);
    UpdateUI();
  }

  public int Get_Madikit() {
    return PlayerPrefs.GetInt("Madikit");
  }

  /// <summary>
  /// Returns false when no medkit is left, storing 0 again; with 3 medkits it stores 2 and returns
  /// true. It does not call UpdateUI, so the medkit text keeps the old count until another update.
  /// </summary>
  public bool Consume_Madikit() {
    int value = Get_Madikit() - 1;
    if (value >= 0)
    {
      PlayerPrefs.SetInt("Madikit", value);
      return true;
    }
    else
    {
      value = 0;
      PlayerPrefs.SetInt("Madikit", value);
      return false;
    }

  }
  #endregion

  #region Weapons Management
  /// <summary>
  /// Weapon ownership is stored per index under Weapon_Sub_Item plus the index. Get_Weapon_Status
  /// reads it back as 1 for owned and 0, the default, otherwise.
  /// </summary>
  public void Set_WeaponsList(int c_Index) {
    PlayerPrefs.SetInt("Weapon_Sub_Item" + c_Index, 1);
  }
  public bool Is_Weapons_Already_Purchased(int c_Index) {
    bool isAvailable;
    if (Get_Weapon_Status(c_Index) == 0)
    {
      isAvailable = false;
    }
    else
    {
      isAvailable = true;
    }
    return isAvailable;
  }

  public int Get_Weapon_Status(int i) {
    return PlayerPrefs.GetInt("Weapon_Sub_Item" + i);
  }
  #endregion
}
