/*
 * Sets up the animal selection screen each time it is enabled. It reads the saved level count for
 * mission 1 (default 1) and colours the animal icons from it: icons below that count are white,
 * the rest black, and the clicked icon gray. It then shows the first animal's name and sprite and
 * turns on the Next button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Animal_Selection_Handler : MonoBehaviour {

    int pre_level_Cliked;
    int current_level_Cliked;

    public Text animal_name;
    public Image animal_Image;
  
    public GameObject Next_Btn;
    [System.Serializable]
    public class Animals_Details
    {
        public string ref_animal_name;
        public Sprite ref_animal_sprite;
        public Image ref_animal_image;

    }
    public Animals_Details[] ref_Animals_Details;

    // Use this for initialization
    private void OnEnable()
    {
        Basic_Level_Settings();

        Next_Btn.SetActive(true);
        animal_name.text = ref_Animals_Details[0].ref_animal_name;
        animal_Image.sprite = ref_Animals_Details[0].ref_animal_sprite;
        Click_Animal(current_level_Cliked);
        Debug.Log("JANAB "+ current_level_Cliked+ " Jordan"+ pre_level_Cliked);

    }
	void Start () {
       
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public  void Click_Animal(int animal_no)
    {  
        pre_level_Cliked = current_level_Cliked;
        current_level_Cliked = animal_no;
        animal_name.text = ref_Animals_Details[animal_no].ref_animal_name;
        animal_Image.sprite = ref_Animals_Details[animal_no].ref_animal_sprite;
        Check_Lock(animal_no);
        click_Effect();
    }
    void Check_Lock(int levelno)
    {
       // The mission 1 level defaults to 1 when nothing is saved, so in that case only levelno 0
       // enables Next_Btn.
       int current_Level = PlayerPrefs.GetInt("Mission" + 1 + "Levels", 1);

        if (current_Level> levelno)
        {
            Next_Btn.SetActive(true);
        }
        else {
            Next_Btn.SetActive(false);
        }

    }
    void Basic_Level_Settings()
    {
        int current_Level = PlayerPrefs.GetInt("Mission" + 1 + "Levels", 1);

        // Example: with saved level 3, icons 0 to 2 turn white and the rest black.
        for(int b=0; b < ref_Animals_Details.Length; b++)
        {
            if (b < current_Level)
                ref_Animals_Details[b].ref_animal_image.color = Color.white;
        else
                ref_Animals_Details[b].ref_animal_image.color = Color.black;
        }

        click_Effect();
    }

    void click_Effect()
    {
        int current_Level = PlayerPrefs.GetInt("Mission" + 1 + "Levels", 1);

        for (int b = 0; b < ref_Animals_Details.Length; b++)
        {
            if (b < current_Level)
                ref_Animals_Details[b].ref_animal_image.color = Color.white;
            else
                ref_Animals_Details[b].ref_animal_image.color = Color.black;
        }
        // This runs after the loop so the selected icon ends gray whatever colour the loop gave
        // it. current_level_Cliked must be a valid index into ref_Animals_Details.
        ref_Animals_Details[current_level_Cliked].ref_animal_image.color = Color.gray;
    }
}
