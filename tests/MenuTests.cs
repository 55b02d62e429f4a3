/*
 * Drives the menu through its public handlers and checks the outcome through which objects are
 * active, saved PlayerPrefs values and displayed text. Each test starts from Menu(), then presses
 * buttons, calls ActionHandler.setUIScreen or simulates keys. Run lets frames pass before the
 * checks, since several handlers only take effect on a later frame. Gold, missions, levels and
 * settings are all read back through Pref, so the tests also pin which key holds which value.
 * Set_Total_Gold adds to the running total rather than replacing it, and the gold sums below rely
 * on that.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Screens_show_one_at_a_time_and_back_returns()
    {
        Menu();
        // The screen history here is 0, then 3, then 4, so back presses walk from 4 to 3 and then
        // to 0, and a further press must leave Screen0 showing.
        ActionHandler.setUIScreen(3);
        Assert.True(Active("Screen3"));
        Assert.False(Active("Screen0"));
        Find<UIScreens>().setScreen(4);
        Find<UIScreens>().BackPressed();
        Assert.True(Active("Screen3"));
        Assert.False(Active("Screen4"));
        Find<UIScreens>().BackPressed();
        Find<UIScreens>().BackPressed();
        Assert.True(Active("Screen0"));
    }

    [Fact]
    public void Escape_goes_back_or_opens_the_exit_dialog_on_the_main_menu()
    {
        Menu();
        Find<MainMenuUI>().ButtonClicked("Play");
        Run();
        // Play has left the main menu, so this first Escape acts as back and must not open the
        // exit dialog; only the second Escape, made from Screen0, does.
        Engine.Press(KeyCode.Escape);
        Run();
        Assert.True(Active("Screen0"));
        Assert.False(Active("ExitDialog"));
        Engine.Press(KeyCode.Escape);
        Run();
        Assert.True(Active("ExitDialog"));
    }

    [Fact]
    public void Main_menu_buttons_open_their_screens_and_dialogs()
    {
        Menu();
        // With no saved MusicValue, background music is expected to be playing as soon as the menu
        // is up.
        Assert.True(Find<Sound_Controller>().ref_AudioSourceBG.isPlaying);
        var menu = Find<MainMenuUI>();
        foreach (var button in new[] { "Setting", "FreeCoins", "Daily_Reward" }) menu.ButtonClicked(button);
        Run();
        Assert.True(Active("SettingDialog") && Active("FreeCoinsDialog") && Active("DailyRewardPanel"));
        // Log captures output from inside the lambda, so the featured-game button is checked by
        // the OpenURL call it logs rather than by any screen change.
        Assert.Contains("OpenURL: https://", Log(() => { menu.ButtonClicked("Game_Featured"); Run(); }));
        menu.ButtonClicked("Play");
        Run();
        // Leaving the main menu swaps the top bar's exit button for a back button.
        Assert.True(Active("Screen2") && Active("BackButton"));
        Assert.False(Active("ExitButton"));
    }

    [Fact]
    public void Saved_music_and_remove_ads_are_followed_on_start()
    {
        // Both prefs are written before Menu() so they are already stored when the menu starts; a
        // value of 1 means music off and ads removed.
        PlayerPrefs.SetInt("MusicValue", 1);
        PlayerPrefs.SetInt("removeAds", 1);
        Menu();
        Assert.False(Find<Sound_Controller>().ref_AudioSourceBG.isPlaying);
        Assert.False(Active("RemoveAdsButton"));
    }

    [Fact]
    public void Button_and_game_complete_sounds_play_only_while_sound_is_on()
    {
        Menu();
        var sound = Find<Sound_Controller>();
        // The complete clip is stopped after its check so that the later isPlaying asserts can
        // only see the button clip.
        sound.playGameComplete();
        Assert.True(sound.ref_AudioSourceSFX.isPlaying);
        Assert.Equal("game_complete", sound.ref_AudioSourceSFX.clip.name);
        sound.ref_AudioSourceSFX.Stop();
        // Status 5 is stored as SoundValue 1, the off state, and _BtnSound then plays nothing.
        // Setting status 0 is enough to make the button clip play, since the last asserts pass
        // without a second _BtnSound call.
        Find<Constants>()._Set_Sound_Status(5);
        Assert.Equal(1, Pref("SoundValue"));
        sound._BtnSound();
        Assert.False(sound.ref_AudioSourceSFX.isPlaying);
        Find<Constants>()._Set_Sound_Status(0);
        Assert.Equal("button", sound.ref_AudioSourceSFX.clip.name);
        Assert.True(sound.ref_AudioSourceSFX.isPlaying);
    }

    [Fact]
    public void Top_bar_shows_gold_and_opens_store_reward_and_exit()
    {
        Menu();
        // The gold and gem labels follow the stored totals at once, with no Run needed.
        Find<Store_Inventroy>().Set_Total_Gold(250);
        Find<Store_Inventroy>().Set_Total_Gems(7);
        Assert.Equal("250", Text("Gold"));
        Assert.Equal("7", Text("Gems"));
        var top = Find<TopBarUI>();
        top.ButtonClicked("Reward");
        top.ButtonClicked("Exit");
        // Reward and Exit are both pressed before a single 0.4 second run, so both panels are
        // expected to be open together afterwards.
        Run(0.4f);
        Assert.True(Active("RewardVideoPanel") && Active("ExitDialog"));
        top.ButtonClicked("Store");
        Run();
        Assert.True(Active("Screen3"));
        // While the static isDialougeScreen flag is true, the IAP button must not open Screen4.
        // The flag is cleared before the next press, which opens Screen4 so that Back can return
        // to Screen3.
        Constants.isDialougeScreen = true;
        top.ButtonClicked("IAP");
        Run();
        Assert.False(Active("Screen4"));
        Constants.isDialougeScreen = false;
        top.ButtonClicked("IAP");
        top.ButtonClicked("Back");
        Run();
        Assert.True(Active("Screen3"));
    }

    [Fact]
    public void Settings_toggle_and_save_sound_music_and_sensitivity()
    {
        Menu();
        Find<MainMenuUI>().ButtonClicked("Setting");
        Run();
        var settings = Find<Setting_Screen>();
        // Both settings start at 0 (on), so one click each stores 1 (off); the music button then
        // shows its off sprite and the background source stops.
        settings.ButtonClicked("Sound");
        settings.ButtonClicked("Music");
        Run();
        Assert.Equal(1, Pref("SoundValue"));
        Assert.Equal(1, Pref("MusicValue"));
        Assert.Equal("off", GameObject.Find("MusicButton").GetComponent<Image>().sprite.name);
        Assert.False(Find<Sound_Controller>().ref_AudioSourceBG.isPlaying);
        settings.ButtonClicked("Music");
        Run();
        Assert.True(Find<Sound_Controller>().ref_AudioSourceBG.isPlaying);
        // The slider value is saved by Set_Sensitivity and then overwritten with 0. Reopening the
        // dialog must bring back 0.8, so opening reloads the stored value instead of keeping the
        // slider's current one.
        settings.sensitivity_Slider.value = 0.8f;
        settings.Set_Sensitivity();
        settings.ButtonClicked("OK");
        Run();
        Assert.False(Active("SettingDialog"));
        settings.sensitivity_Slider.value = 0f;
        Find<MainMenuUI>().ButtonClicked("Setting");
        Run();
        Assert.Equal(0.8f, settings.sensitivity_Slider.value);
    }

    [Fact]
    public void Locked_mission_is_bought_with_gold_or_refused()
    {
        Menu();
        ActionHandler.setUIScreen(2);
        Run();
        Assert.True(Active("Mission2Lock"));
        var missions = Find<Mission_SelectionUI>();
        // Gold adds up here: 500 is refused, then 600 more makes 1100, and the unlock leaves 100,
        // so mission 2 costs 1000.
        Find<Store_Inventroy>().Set_Total_Gold(500);
        missions.ButtonClicked(2);
        Run();
        Assert.Equal("Not enough Coins", Text("MissionPopupHeading"));
        missions.Disable_POPUP();
        Assert.False(Active("MissionPopup"));
        Find<Store_Inventroy>().Set_Total_Gold(600);
        missions.ButtonClicked(2);
        Run();
        Assert.Equal("Congratulation", Text("MissionPopupHeading"));
        Assert.Equal(100, Pref("Gold"));
        // After a successful buy the lock icon is gone, and clicking the same mission again
        // selects it instead of buying it.
        Assert.Equal(2, Pref("UnlockedMissions"));
        Assert.False(Active("Mission2Lock"));
        missions.ButtonClicked(2);
        Run();
        Assert.Equal(2, Game_Controller.Instance.selected_Mission);
    }

    [Fact]
    public void Carousels_wrap_and_show_one_at_a_time()
    {
        Menu();
        ActionHandler.setUIScreen(1);
        Run();
        var weapons = Find<Change_Weapons_Button>();
        // There are three weapon buttons, starting on the first: Back wraps to the last, then two
        // Nexts go to the first and on to the second.
        weapons.Back_button();
        Assert.Equal(new[] { false, false, true }, weapons.weapons_Buttons.Select(b => b.activeSelf));
        weapons.Next_button();
        weapons.Next_button();
        Assert.Equal(new[] { false, true, false }, weapons.weapons_Buttons.Select(b => b.activeSelf));
        ActionHandler.setUIScreen(2);
        Run();
        var missions = Find<change_Mission_Sprites>();
        // There are two mission sprites: two Nexts return to the first, and Back from there wraps
        // to the second.
        missions.Next_button();
        missions.Next_button();
        Assert.Equal(new[] { true, false }, missions.mission_Sprites.Select(b => b.activeSelf));
        missions.Back_button();
        Assert.Equal(new[] { false, true }, missions.mission_Sprites.Select(b => b.activeSelf));
    }

    [Fact]
    public void Vehicle_selection_steps_buys_health_packs_and_plays()
    {
        Menu();
        ActionHandler.setUIScreen(2);
        Run();
        var cars = Find<car_selection_Handler>();
        Assert.Equal("Total Pack  1", Text("HealthPacks"));
        // Going back from the first vehicle wraps to Striker, the last one, which click_Car(2)
        // also picks below; two Nexts then land on index 1, Tanker, priced 300.
        cars.pre_Car();
        Assert.Equal("Striker", Text("CarName"));
        cars.next_Car();
        cars.next_Car();
        Assert.Equal("Tanker", Text("CarName"));
        Assert.Equal("300", Text("CarPrice"));
        Assert.Equal(1, Game_Controller.Instance.selected_vehicle);
        // 500 less the 300 for Tanker leaves 200, which is too little for Striker, so that buy
        // fails and Gold stays at 200.
        Find<Store_Inventroy>().Set_Total_Gold(500);
        cars.buy_Car_Btn();
        Assert.True(Active("BuyCarSuccess"));
        Assert.Equal(200, Pref("Gold"));
        Assert.Equal(3, Pref("health"));
        cars.other_buttons_Clicks("Cancel");
        cars.click_Car(2);
        cars.buy_Car_Btn();
        Assert.True(Active("BuyCarFail"));
        Assert.Equal(200, Pref("Gold"));
        // The video, play and store buttons each open their panel at once, without a Run.
        cars.other_buttons_Clicks("Video");
        Assert.True(Active("CarVideoDialog") && Active("StrikerModel"));
        cars.other_buttons_Clicks("Play");
        Assert.True(Active("LoadingScreen"));
        cars.other_buttons_Clicks("Store");
        Assert.True(Active("Screen4"));
    }

    [Fact]
    public void Weapons_screen_buys_a_better_weapon_only_with_enough_gold()
    {
        Menu();
        ActionHandler.setUIScreen(1);
        var weapons = Find<Weapons_Screen>();
        // Button 1 buys the weapon stored as WeaponsId 2. With no gold it is refused; after 700 is
        // added it costs 600, leaving 100.
        weapons.ButtonClicked(1);
        Run();
        Assert.Equal("Not Enough Cash", Text("WeaponDialogHeading"));
        Find<Store_Inventroy>().Set_Total_Gold(700);
        weapons.ButtonClicked(1);
        Run();
        Assert.Equal("Congrats", Text("WeaponDialogHeading"));
        Assert.Equal(2, Pref("WeaponsId"));
        Assert.Equal(100, Pref("Gold"));
    }

    [Fact]
    public void Animal_icons_follow_the_saved_level_and_a_click_selects()
    {
        // Mission1Levels 3 leaves the first three animals unlocked: the first is gray as the
        // selected one, the next two are white, and the last two are black as locked.
        PlayerPrefs.SetInt("Mission1Levels", 3);
        Menu();
        ActionHandler.setUIScreen(5);
        Run();
        var animals = Find<Animal_Selection_Handler>();
        Assert.Equal(new[] { Color.gray, Color.white, Color.white, Color.black, Color.black },
            animals.ref_Animals_Details.Select(a => a.ref_animal_image.color));
        animals.Click_Animal(2);
        Assert.Equal("Boar", Text("AnimalName"));
        Assert.Equal("Boar", animals.animal_Image.sprite.name);
        Assert.Equal(Color.gray, Tint("BoarIcon"));
        Assert.Equal(Color.white, Tint("BearIcon"));
        Assert.True(Active("AnimalNextButton"));
        // The next button shows only for an unlocked animal, so picking index 3, beyond the three
        // unlocked, hides it.
        animals.Click_Animal(3);
        Assert.False(Active("AnimalNextButton"));
    }

    [Fact]
    public void Language_choice_is_saved_and_followed_by_title_and_loading_screen()
    {
        Menu();
        Find<MainMenuUI>().ButtonClicked("Language");
        Run();
        Assert.True(Active("Screen6"));
        // The choice is stored under setlanguage at once, but the title sprite is only checked
        // after leaving the screen; French selects the _5 sprites for both the title and the
        // loading background.
        Find<Language_Screen>().ButtonClicked("French");
        Assert.Equal("French", PlayerPrefs.GetString("setlanguage"));
        Find<TopBarUI>().ButtonClicked("Back");
        Run();
        Assert.Equal("title_5", GameObject.Find("Title").GetComponent<Image>().sprite.name);
        ActionHandler.setUIScreen(2);
        Run();
        Find<car_selection_Handler>().other_buttons_Clicks("Play");
        Run(0.1f);
        Assert.Equal("loading_5", GameObject.Find("LoadingScreenBackground").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void Loading_screen_loads_the_selected_mission_with_its_progress()
    {
        Menu();
        ActionHandler.setUIScreen(2);
        // The mission is chosen before Play so that the loading screen loads Mission2. After 0.25
        // s the bar is part way, and the percent label is built from the same fill value.
        Game_Controller.Instance.selected_Mission = 2;
        Run();
        Find<car_selection_Handler>().other_buttons_Clicks("Play");
        Run(0.25f);
        float fill = GameObject.Find("LoadingScreenBar").GetComponent<Image>().fillAmount;
        Assert.InRange(fill, 0.1f, 0.9f);
        Assert.Equal(fill * 100 + "%", Text("LoadingScreenPercent"));
        Run();
        Assert.Equal("Mission2", Application.loadedLevelName);
    }

    [Fact]
    public void Loading_screen_in_gameplay_loads_its_next_scene()
    {
        Menu();
        ActionHandler.setUIScreen(2);
        Run();
        var loading = Find<car_selection_Handler>().loadingScreen;
        // In gameplay mode the loading screen loads next_Scene instead of the selected mission,
        // and it starts when its object is activated.
        loading.GetComponent<loadingScene>().isGamePlay = true;
        loading.GetComponent<loadingScene>().next_Scene = "Mission2";
        loading.SetActive(true);
        Run(1f);
        Assert.Equal("Mission2", Application.loadedLevelName);
    }

    [Fact]
    public void Winning_the_last_available_level_unlocks_the_next_level_then_the_mission()
    {
        Menu();
        ActionHandler.setUIScreen(2);
        Run();
        var game = Game_Controller.Instance;
        // Winning level 1 while one level is unlocked raises Mission1Levels to 2. Winning level 1
        // again changes nothing, because it is no longer the last unlocked level. Winning level 5
        // with five unlocked opens mission 2, and unlockMissionNO then writes 1 back, so it sets
        // the count rather than only raising it.
        game.selected_Level = 1;
        game.unlockNextLevel();
        Assert.Equal(2, Pref("Mission1Levels"));
        game.unlockNextLevel();
        Assert.Equal(2, Pref("Mission1Levels"));
        game.selected_Level = 5;
        PlayerPrefs.SetInt("Mission1Levels", 5);
        game.unlockNextLevel();
        Assert.Equal(2, Pref("UnlockedMissions"));
        game.unlockMissionNO(1);
        Assert.Equal(1, Pref("UnlockedMissions"));
    }
}
