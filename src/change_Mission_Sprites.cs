/*
 * Shows one mission sprite at a time and lets Next and Back cycle through them with wraparound,
 * hiding the old sprite and showing the new one. Start activates only index 0, so the other
 * sprites must be inactive in the scene for just one to show.
 */
using UnityEngine;
using UnityEngine.UI;

public class change_Mission_Sprites : MonoBehaviour {

    public GameObject[] mission_Sprites;
    int btn_index;

    // Use this for initialization
    void Start () {
        btn_index = 0;
        mission_Sprites[btn_index].SetActive(true);


    }
    #region Button calls

    public void Next_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        btn_index++;
        if(btn_index > mission_Sprites.Length-1)
        {
            btn_index = 0;
        }

        // After wrapping to 0, the sprite to hide is the last one, since index -1 does not exist.
        // Example with 3 sprites: moving on from 2 hides sprite 2 and shows sprite 0.
        if(btn_index == 0)
        {
            mission_Sprites[mission_Sprites.Length - 1].SetActive(false);
            mission_Sprites[btn_index].SetActive(true);

        }
        else
        {
            mission_Sprites[btn_index].SetActive(true);
            mission_Sprites[btn_index - 1].SetActive(false);
        }
       

    }

    public void Back_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        btn_index--;
        if (btn_index <  0)
        {
            btn_index = mission_Sprites.Length - 1;
        }
        // Reverse wrap: stepping back from 0 lands on the last index and hides sprite 0. In every
        // other case the sprite at btn_index+1 is hidden.
        if (btn_index == mission_Sprites.Length - 1)
        {
            mission_Sprites[0].SetActive(false);
            mission_Sprites[mission_Sprites.Length-1].SetActive(true);
        }
        else
        {
            mission_Sprites[btn_index+1].SetActive(false);
            mission_Sprites[btn_index].SetActive(true);


        }

    }
    #endregion

}
