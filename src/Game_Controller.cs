/*
 * Holds references that scenes register on load, plus the player's mission and level progress.
 * Progress lives in PlayerPrefs, where "UnlockedMissions" counts unlocked missions and
 * "Mission<n>Levels" counts unlocked levels in mission n, both defaulting to 1. After a win,
 * unlockNextLevel decides which of these to raise.
 */
using UnityEngine;
using GallaVex;
using GallaVex.BattleTrain;
using UnityEngine.SceneManagement;

public class Game_Controller : Singleton<Game_Controller>
{

    public UIController ref_UIController;
    public Sound_Controller ref_soundController;
    public Constants ref_Constants;
    public UIScreens ref_UIScreens;
    public Mission_SelectionUI ref_Mission_SelectionUI;
    public Level_SelectionUI ref_Level_SelectionUI;
    public Store_Inventroy ref_Store_Inventory;
    public Store_ScreenUI ref_Store_ScreenUI;
    public MainMenuUI ref_MainMenuUI;
    public TopBarUI ref_TopBarUI;
    public LevelMeta ref_level_meta;
    public RailwaysSplineManager ref_Railway_spine_Manager;
    public CenturionController ref_centurionController;
    public UI_helpingHand ref_UIHelpingHand;
   
   

    public int  totalMissions;
    public int totalLevels;
    public int selected_vehicle;
    public int selected_Mission = 1;
    public int selected_Level = 1;
    public Store_Selection_Handler ref_store_selection_handler;
    public int active_Car_no,active_weapon_no;
    public int total_Guns = 5, default_gun = 1;
    public GamePlayCanvasPanel ref_GamePlayCanvas;
   

    private int getAailableMissions()
    {
        return PlayerPrefs.GetInt("UnlockedMissions",1);
    }
    private int getTotalMissions()
    {
        return totalMissions;
    }

    private int getAvailableLevels()
    {
        // Capped at totalLevels, so a stored 12 with 10 total levels reads as 10.
        int availableLevels = PlayerPrefs.GetInt("Mission" + selected_Mission + "Levels", 1);
        if(availableLevels >= getTotalLevels())
        {

            availableLevels = getTotalLevels();
        }
        return availableLevels;

    }
    private int getTotalLevels()
    {

        return totalLevels;
    }

    //Unlock the mission after this proccess

    private void unlockNextMission()
    {
        int availableMission = PlayerPrefs.GetInt("UnlockedMissions", 1);
        availableMission += 1;
        // Capped at the length of the mission selection list, so ref_Mission_SelectionUI must be
        // set when this runs.
        if (availableMission >= ref_Mission_SelectionUI.ref_total_missions.Length)
        {
            availableMission = ref_Mission_SelectionUI.ref_total_missions.Length;

        }
        PlayerPrefs.SetInt("UnlockedMissions", availableMission);

    }

    // This is for to unlock the mission accordingly
    
    public void unlockMissionNO(int index)
    {

        // Writes the count directly without clamping.
        PlayerPrefs.SetInt("UnlockedMissions", index);
    }

   public void unlockNextLevel()
    {
        Debug.Log(" SELECTED LEVEL IS " + selected_Level + "Total Level" + getAvailableLevels());
       

        // Finishing level 5 of the newest unlocked mission, when more missions exist, unlocks the
        // next mission and leaves the level count untouched.
        if(selected_Level == 5 && selected_Mission == getAailableMissions() && selected_Mission < getTotalMissions())
        {
            unlockNextMission();

        }
        else 
        if (selected_Level == getAvailableLevels()) 
        {
            // Reached only when the finished level is the highest unlocked one; replaying level 2
            // with 3 unlocked changes nothing.
            Debug.Log("selected_Level" + selected_Level+ "getTotalLevels" + getTotalLevels()+ "selected_Mission" + selected_Mission +"avaialbe Missions" + getAailableMissions() + "selected_Mission" + selected_Mission +"Get Total MIssion" + getTotalMissions());
          
            // The last level of the newest mission unlocks the next mission instead of raising the
            // level count.
            if (selected_Level == getTotalLevels() && selected_Mission == getAailableMissions() && selected_Mission < getTotalMissions())
             {
                unlockNextMission();

             }
            else
            if (selected_Level >= getTotalLevels())
            {
                
                // At or past the last level, the count is pinned to totalLevels.
                selected_Level = getTotalLevels();
                PlayerPrefs.SetInt("Mission" + selected_Mission + "Levels", selected_Level);
            }
            else if (selected_Level < getTotalLevels())
            {
               
                // Otherwise one more level opens, e.g. winning level 3 of 10 with 3 unlocked
                // stores 4.
                PlayerPrefs.SetInt("Mission" + selected_Mission + "Levels", selected_Level + 1);
            }
          
        }
    }



    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

       

        

       
      
    }
}
