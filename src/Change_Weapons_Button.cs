/*
 * Keeps exactly one weapon button active and steps forward or back through weapons_Buttons with
 * wraparound, playing the button sound on each press. Start activates index 0 only, so the other
 * buttons must start inactive for a single one to show. btn_index always holds the index of the
 * visible button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Change_Weapons_Button : MonoBehaviour {

    public GameObject[] weapons_Buttons;
    int btn_index;
    // Use this for initialization
    void Start()
    {
        btn_index = 0;
        weapons_Buttons[btn_index].SetActive(true);


    }
    #region Button calls

    public void Next_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        btn_index++;
        if (btn_index > weapons_Buttons.Length - 1)
        {
            btn_index = 0;
        }

        // Example with 4 buttons: Next from index 3 wraps to 0, so button 3 is hidden and button 0
        // is shown.
        if (btn_index == 0)
        {
            weapons_Buttons[weapons_Buttons.Length - 1].SetActive(false);
            weapons_Buttons[btn_index].SetActive(true);

        }
        else
        {
            weapons_Buttons[btn_index].SetActive(true);
            weapons_Buttons[btn_index - 1].SetActive(false);
        }


    }

    public void Back_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        btn_index--;
        if (btn_index < 0)
        {
            btn_index = weapons_Buttons.Length - 1;
        }
        // Example with 4 buttons: Back from 0 gives -1, which becomes 3, so button 0 is hidden and
        // button 3 is shown.
        if (btn_index == weapons_Buttons.Length - 1)
        {
            weapons_Buttons[0].SetActive(false);
            weapons_Buttons[weapons_Buttons.Length - 1].SetActive(true);
        }
        else
        {
            weapons_Buttons[btn_index + 1].SetActive(false);
            weapons_Buttons[btn_index].SetActive(true);


        }

    }
    #endregion
    // Update is called once per frame
    void Update () {
		
	}
}
