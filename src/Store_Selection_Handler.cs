/*
 * Drives a store screen with a weapons tab and a medikits tab. Clicks_Handler switches tabs and
 * sets isweaponactive, which decides what Buy_Click does. For weapons, Buy_Click validates the
 * price, charges it and unlocks the weapon through Game_Controller's store inventory. For
 * medikits, it passes the item id to a Store_ScreenUI on the same object. Weapon lock state is
 * read from PlayerPrefs using the names in inventory type 1 of ref_store_Setting, which lines up
 * index for index with ref_weapons_Details. Icons are white when unlocked, black when locked and
 * gray when selected. Each enable resets the screen to the medikit tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store_Selection_Handler : MonoBehaviour {

    public Text Object_name;
    public Image Object_Image;
    public GameObject Buy_Objects;
    public Text object_price;
    /// <summary>
    /// Holds the selected weapon's id, which Buy_Click and click_Weapon_Effect use as an index into
    /// ref_weapons_Details and into the inventory sub types.
    /// </summary>
    int temp_weapon_no;
    /// <summary>
    /// Holds the selected medikit's id, which is passed to Store_ScreenUI.SubItemClicked.
    /// </summary>
    int temp_medikit_no;
    [HideInInspector]
    public bool isweaponactive;
    public Store_Inventroy ref_store_Setting;
    public GameObject Continue_Btn;

    [System.Serializable]
    public class weapons_Details
    {
        public string ref_weapon_name;
        public int ref_weapon_id;
        public int ref_price;
        public Sprite ref_weapon_sprite;
        public Image ref_weapon_image;

    }
    [System.Serializable]
    public class Medikit_Details
    {
        public string ref_medikit_name;
        public int ref_medikit_id;
        public int ref_medikit_price;
        public Sprite ref_medikit_sprite;
        public Image ref_medikit_image;

    }

    public weapons_Details[] ref_weapons_Details;
    public Medikit_Details[] ref_Medikit_Details;
    /// <summary>
    /// previous_medikit and current_medikit index the last two highlighted medikit icons.
    /// current_medikit starts at 1 and OnEnable already uses it, so ref_Medikit_Details needs at
    /// least two entries.
    /// </summary>
    int previous_medikit;
    public GameObject ref_buy_Popup;
    public GameObject ref_fail_buy_Popup;
    public GameObject ref_comp_buy_Popup;
    int current_medikit = 1;
    // Use this for initialization

    private void OnEnable()
    {
     
            // Each enable resets the weapon selection to 1 and opens the medikit tab.
            temp_weapon_no = 1;
        Clicks_Handler("Medikit");
        
    }

    void Start () {
        ref_buy_Popup.SetActive(false);
        ref_fail_buy_Popup.SetActive(false);
        ref_comp_buy_Popup.SetActive(false);

        Singleton<Game_Controller>.Instance.active_weapon_no = 2;//make player_pistal active in the game
    }
	// Update is called once per frame
	void Update () {
		
	}

    public void Click_weapon(int weapon_no)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        // Example: weapon_no 1 gives active_weapon_no 2, the same value Start sets.
        Singleton<Game_Controller>.Instance.active_weapon_no = weapon_no+1;//make the player armed with prefrred weapon
        Object_name.text = ref_weapons_Details[weapon_no].ref_weapon_name;
        Object_Image.sprite= ref_weapons_Details[weapon_no].ref_weapon_sprite;
        Object_Image.SetNativeSize();
        // The selection is stored as the weapon's id, not weapon_no, and click_Weapon_Effect and
        // Buy_Click read it.
        temp_weapon_no = ref_weapons_Details[weapon_no].ref_weapon_id;

        //unlock this weapon inorder to play
            if (PlayerPrefs.GetInt(ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[weapon_no].inventory_Sub_name, 0) ==1 )
        {
            ref_weapons_Details[weapon_no].ref_weapon_image.color = Color.white;
            Continue_Btn.SetActive(true);
            Buy_Objects.SetActive(false);
        }
        else
        {
            Continue_Btn.SetActive(false);
            ref_weapons_Details[weapon_no].ref_weapon_image.color = Color.black;
            // The price shown comes from the inventory sub type, while Buy_Click checks and
            // charges ref_weapons_Details' ref_price.
            object_price.text= ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[weapon_no].price.ToString();
            Buy_Objects.SetActive(true);
        }
        // This recolours every icon from index 1 up using saved state, then grays the selected id,
        // overriding the colour set just above.
        click_Weapon_Effect();
        
    }
    void click_Weapon_Effect()
    {
        // The loop starts at 1, so icon 0 keeps whatever colour it had. Example: if weapons 1 and
        // 3 are unlocked and weapon 2 is selected, icons 1 and 3 turn white and icon 2 ends gray.
        for (int b = 1; b < ref_weapons_Details.Length; b++)
        {
         
                if (PlayerPrefs.GetInt(ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[b].inventory_Sub_name, 0)==1)
                    ref_weapons_Details[b].ref_weapon_image.color = Color.white;
            else
                    ref_weapons_Details[b].ref_weapon_image.color = Color.black;
        }
        ref_weapons_Details[temp_weapon_no].ref_weapon_image.color = Color.gray;
    }
    public void click_Medikit(int medikitno)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        Object_name.text = ref_Medikit_Details[medikitno].ref_medikit_name;
        Object_Image.sprite = ref_Medikit_Details[medikitno].ref_medikit_sprite;
        Object_Image.SetNativeSize();
        temp_medikit_no= ref_Medikit_Details[medikitno].ref_medikit_id;
        object_price.text = ref_Medikit_Details[medikitno].ref_medikit_price.ToString();

        // Moves the highlight: the old icon goes white and the new one gray. Example: with current
        // 1, clicking 3 makes icon 1 white, icon 3 gray, and sets current_medikit to 3.
        previous_medikit = current_medikit;
        ref_Medikit_Details[previous_medikit].ref_medikit_image.color = Color.white;
        current_medikit = medikitno;
        ref_Medikit_Details[current_medikit].ref_medikit_image.color = Color.gray;

    }


    /// <summary>
    /// Recolours the weapon icons from saved unlock flags. Continue_Btn follows each weapon's flag
    /// in turn, so after the loop it reflects the last weapon unless the selected weapon is
    /// unlocked. In that case every pass turns Continue on and hides the buy button.
    /// </summary>
    public void Basic_Store_Settings()
    {
       
            for (int b = 0; b < ref_weapons_Details.Length; b++)
            {
                if (PlayerPrefs.GetInt(ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[b].inventory_Sub_name, 0) == 1)
                {
                    ref_weapons_Details[b].ref_weapon_image.color = Color.white;
                    Continue_Btn.SetActive(true);
                }
                else
                {
                    Continue_Btn.SetActive(false);
                    ref_weapons_Details[b].ref_weapon_image.color = Color.black;
                }

                if (PlayerPrefs.GetInt(ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[temp_weapon_no].inventory_Sub_name, 0) == 1)
                {
                    Buy_Objects.SetActive(false);
                    Continue_Btn.SetActive(true);
                }

            }
            click_Weapon_Effect();

            // The medikit highlight is reapplied after the weapon pass.
            ref_Medikit_Details[previous_medikit].ref_medikit_image.color = Color.white;
            ref_Medikit_Details[current_medikit].ref_medikit_image.color = Color.gray;
        

    }

    #region Button calls

    public void Buy_Click()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
       

        // The active tab decides whether this buys a weapon or hands the medikit to
        // Store_ScreenUI.
        if (  isweaponactive)
        {
        // On success it records the weapon, spends ref_price, and saves the unlock under the same
        // inventory name that Click_weapon and the colour loops read. It then refreshes the gun
        // status and shows the completion popup; otherwise it shows the failure popup.
        if (Singleton<Game_Controller>.Instance.ref_Store_Inventory.isValidPurchase(ref_weapons_Details[temp_weapon_no].ref_price))
        {
                Singleton<Game_Controller>.Instance.ref_Store_Inventory.Set_WeaponsList(temp_weapon_no);
                Singleton<Game_Controller>.Instance.ref_Store_Inventory.Consume_Total_Gold(ref_weapons_Details[temp_weapon_no].ref_price);
                Singleton<Game_Controller>.Instance.ref_Store_Inventory.unlockWeapon(ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[temp_weapon_no].inventory_Sub_name);
                Singleton<Game_Controller>.Instance.ref_Store_Inventory.UpdateGunStatus();
                ref_buy_Popup.SetActive(true);
                ref_fail_buy_Popup.SetActive(false);
                ref_comp_buy_Popup.SetActive(true);
        }
        else
        {
                ref_buy_Popup.SetActive(true);
                ref_fail_buy_Popup.SetActive(true);
                ref_comp_buy_Popup.SetActive(false);
        }
        }
        else { 
            // Store_ScreenUI must be on this same GameObject, or GetComponent returns null and
            // this call throws.
            GetComponent<Store_ScreenUI>().SubItemClicked(temp_medikit_no);
      
        }
            Debug.Log("Weapon clicked and its ready to buy");
    }

  

    public void Clicks_Handler(string Btn_name)
    {       

        switch (Btn_name)
        {
            // The weapons tab always shows weapon 1, with Continue shown and the buy button
            // hidden, whatever temp_weapon_no holds.
            case "Weapon":
                isweaponactive = true;      
                Basic_Store_Settings();
                Continue_Btn.SetActive(true);

                Object_name.text = ref_weapons_Details[1].ref_weapon_name;
                Object_Image.sprite = ref_weapons_Details[1].ref_weapon_sprite;
                Object_Image.SetNativeSize();
                ref_weapons_Details[1].ref_weapon_image.color = Color.gray;
                Buy_Objects.SetActive(false);
                break;
            case "Medikit":
                // The medikits tab selects medikit 0 for Buy_Click, whitens both tracked highlights
                // and grays icon 0, while current_medikit keeps its old value.
                isweaponactive = false;
                Buy_Objects.SetActive(true);
                Continue_Btn.SetActive(false);

                Object_name.text = ref_Medikit_Details[0].ref_medikit_name;
                Object_Image.sprite = ref_Medikit_Details[0].ref_medikit_sprite;
                Object_Image.SetNativeSize();
                object_price.text = ref_Medikit_Details[0].ref_medikit_price.ToString();
                temp_medikit_no = ref_Medikit_Details[0].ref_medikit_id;

                ref_Medikit_Details[previous_medikit].ref_medikit_image.color = Color.white;
                ref_Medikit_Details[current_medikit].ref_medikit_image.color = Color.white;

                ref_Medikit_Details[0].ref_medikit_image.color = Color.gray;

                break;


        }

    }


    #endregion


}
