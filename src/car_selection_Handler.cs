/*
 * Runs the vehicle selection screen. The arrow buttons cycle through ref_car_Details with
 * wraparound, keep only the chosen model visible, show its name and price, and pass the index to
 * Game_Controller as selected_vehicle. Buying spends saved "Gold" through the store inventory,
 * adds the car's health packs to the saved "health" count, and opens a success or failure popup.
 * Start writes first-run data, and Update redraws the health pack total every frame. The arrow and
 * buy buttons play a sound only when the sound controller exists and sound is on; click_Car and
 * other_buttons_Clicks call it without those checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class car_selection_Handler : MonoBehaviour {

    [System.Serializable]
    public class car_Details
    {
        public string ref_car_name;
        public int    ref_car_id;
        public int    ref_car_price;
        public GameObject model;
        public int ref_health_pack;
    }

    public Text   car_Name;
    public Image  Car_Image;
    /// <summary>
    /// current_Car is the index whose model is shown; previous_Car holds the index that was just
    /// hidden. Both start at 0, which matches the model Start activates.
    /// </summary>
    int previous_Car;
    int current_Car;
    public GameObject Buy_Car;
    public Text     car_price;
    /// <summary>
    /// This is the cursor the arrow buttons move. Update_Car_Status and buy_Car_Btn read from it,
    /// so the car that is bought is the one at this index.
    /// </summary>
    int temp_car_no;
    public GameObject play_Btn;
    public Text ref_text_health;

    public car_Details[] ref_car_Details;
    public GameObject Buy_Popup;
    public GameObject buy_success;
    public GameObject buy_fail;
    public GameObject Video_Btn;
    public GameObject Video_Dialouge;    
    public GameObject loadingScreen;

    #region Button calls
    public void next_Car()
    { 
        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
            }
        }
        // Wraps forward: with 4 cars, moving from index 3 gives 4, which becomes 0.
        temp_car_no++;
        if (temp_car_no > ref_car_Details.Length - 1)
        {
            temp_car_no = 0;
        
        }
        // The old model is hidden before the new one is shown, so one model stays visible. With a
        // single car both indices are 0, so the model is hidden and then shown again.
        previous_Car = current_Car;
        ref_car_Details[previous_Car].model.SetActive(false);
        current_Car = temp_car_no;
        ref_car_Details[current_Car].model.SetActive(true);
        Update_Car_Status();
    }
    public void pre_Car()
    {

        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
            }
        }

        // Wraps backward: with 4 cars, moving from index 0 gives -1, which becomes 3.
        temp_car_no--;
        if (temp_car_no < 0)
        {
            temp_car_no = ref_car_Details.Length - 1;
        }
        previous_Car = current_Car;
        ref_car_Details[previous_Car].model.SetActive(false);
        current_Car = temp_car_no;
        ref_car_Details[current_Car].model.SetActive(true);
        Update_Car_Status();
    }


    void Update_Car_Status()
    {
        car_Name.text = ref_car_Details[temp_car_no].ref_car_name;
        car_price.text = ref_car_Details[temp_car_no].ref_car_price.ToString();
        // Ownership is stored in PlayerPrefs under the car's display name, with 1 meaning owned,
        // so renaming a car in the inspector loses its saved state.
        if (PlayerPrefs.GetInt(ref_car_Details[temp_car_no].ref_car_name, 0) == 1)
        {
            play_Btn.SetActive(true);
            Buy_Car.SetActive(true);
        }
        else {
            play_Btn.SetActive(true);
            Buy_Car.SetActive(true);
        }

        // Of the Game_Controller uses in this method, only this one is guarded against a missing
        // instance.
        if (Singleton<Game_Controller>.Instance != null)
        {
            Singleton<Game_Controller>.Instance.selected_vehicle = temp_car_no;
        }
    }

    public void click_Car(int carno)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();

        car_Name.text = ref_car_Details[carno].ref_car_name;
        previous_Car = current_Car;
        ref_car_Details[previous_Car].model.SetActive(false);
        current_Car = carno;
        ref_car_Details[current_Car].model.SetActive(true);
        car_price.text = ref_car_Details[carno].ref_car_price.ToString();
        // The cursor takes ref_car_id rather than carno, so arrow navigation continues from that
        // id. The cursor matches the shown model only when each car's id equals its array index.
        temp_car_no= ref_car_Details[carno].ref_car_id;

        if (PlayerPrefs.GetInt(ref_car_Details[carno].ref_car_name, 0) == 1)
        {
            play_Btn.SetActive(true);
            Buy_Car.SetActive(true);
        }
        else {
            play_Btn.SetActive(true);
            Buy_Car.SetActive(true);
        }
    }

    public void buy_Car_Btn()
    {
        // The model is hidden while the buy popup shows; the Cancel and Video branches of
        // other_buttons_Clicks show it again.
        ref_car_Details[current_Car].model.SetActive(false);
        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
            }

        }

        // Price and pack both come from temp_car_no, not current_Car.
        int total_gold = PlayerPrefs.GetInt("Gold", 0);
        int car_price =  ref_car_Details[temp_car_no].ref_car_price;
        
        int pack_given = ref_car_Details[temp_car_no].ref_health_pack;

        Debug.Log("value of car " + ref_car_Details[temp_car_no]);
        // Example: with 500 gold, price 300, pack 2 and saved health 1, Consume_Total_Gold(300) is
        // called and health becomes 3. With 200 gold only the failure popup appears.
        if (total_gold >= car_price)
        {
            Singleton<Game_Controller>.Instance.ref_Store_Inventory.Consume_Total_Gold(car_price);
            int health_pack = PlayerPrefs.GetInt("health", 0);
            PlayerPrefs.SetInt("health", health_pack+ pack_given);
            Buy_Popup.SetActive(true);
            buy_success.SetActive(true);
            buy_fail.SetActive(false);

        }
        else
        {
            Buy_Popup.SetActive(true);
            buy_success.SetActive(false);
            buy_fail.SetActive(true);
        }
    }



    #endregion

    // Use this for initialization
    void Start()
    {
        // The "once" flag makes this first-launch setup run once per saved profile: it gives a
        // starting health count of 1.
        if (PlayerPrefs.GetInt("once", 0) == 0)
        {
            PlayerPrefs.SetInt("health", 1);
            PlayerPrefs.SetInt("once", 1);
        }

        // The first car is always marked as owned on start.
        if ( PlayerPrefs.GetInt(ref_car_Details[0].ref_car_name, 0) == 0)
        {
           
                PlayerPrefs.SetInt(ref_car_Details[0].ref_car_name, 1);
            
        }
     
        ref_car_Details[0].model.SetActive(true);
        Buy_Popup.SetActive(false);

        loadingScreen.SetActive(false);
        Buy_Car.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
        // The count is read every frame, so a change to "health" made anywhere shows without an
        // explicit refresh.
        int health_pack = PlayerPrefs.GetInt("health", 0);
        ref_text_health.text = "" + "Total Pack  "+ health_pack;
	}

    /// <summary>
    /// btn_name must match a case label exactly, including case. Any other string only plays the
    /// button sound.
    /// </summary>
    public void other_buttons_Clicks(string btn_name)
    {

        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        switch (btn_name)
        {
            case "Cancel":
                ref_car_Details[current_Car].model.SetActive(true);
                Buy_Popup.SetActive(false);
                buy_success.SetActive(false);
                buy_fail.SetActive(false);
                // Cancel closes the popups and reselects the cursor's car through click_Car, which
                // restores the model, name and price.
                click_Car(temp_car_no);
                break;
            case "Store":
                Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen(4);
                break;
            case "Video":
                ref_car_Details[current_Car].model.SetActive(true);
                Buy_Popup.SetActive(false);
                Video_Dialouge.SetActive(true);

                break; 
            case "Play":
                ref_car_Details[current_Car].model.SetActive(false);
               // Play hides the model and shows the interstitial ad for the start placement before
               // turning on the loading screen.
               MoPubAds.showAd(MoPubAds._interstitialOnStartId);
                loadingScreen.SetActive(true);

                break;

            default:

                break;
        }

    }

}
