/*
 * Checks buying through Store_Inventroy, Store_ScreenUI and Store_Selection_Handler against saved
 * prefs and displayed state. Set_Total_Gold adds to the running total. A purchase either takes its
 * price and shows a congratulation panel, or leaves gold untouched and shows a not-enough-cash
 * panel. Constants.isValidPurchase and isDialougeScreen record the outcome, and medikits, armor,
 * health and weapons are read back through getters or PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
    [Fact]
    public void Inventory_adds_and_spends_gold_and_buys_each_weapon_once()
    {
        Menu();
        // A new profile starts with one medikit, which the Medikits label shows.
        Assert.Equal(1, Pref("Madikit"));
        Assert.Equal("1", Text("Medikits"));
        ActionHandler.setUIScreen(3);
        var inventory = Find<Store_Inventroy>();
        inventory.Set_Total_Gold(1000);
        inventory.Set_Total_Gold(-5);
        inventory.ItemClicked(1, 2);
        Assert.Equal(200, inventory.Get_Total_Gold());
        Assert.True(inventory.Is_Weapons_Already_Purchased(2));
        Assert.False(GameObject.Find("Weapons_2").GetComponent<Button>().interactable);
        Assert.True(GameObject.Find("Weapons_2_equipped").GetComponent<Text>().enabled);
        // 200 plus 800 makes the asserted 1000, because the second click on weapon 2 spends
        // nothing once it is owned; its button stays disabled and its equipped label stays shown.
        inventory.Set_Total_Gold(800);
        inventory.ItemClicked(1, 2);
        Assert.Equal(1000, inventory.Get_Total_Gold());
        // Item 4 costs 400 here, and buying it raises health to 2.
        inventory.ItemClicked(4, 1);
        Assert.Equal(600, inventory.Get_Total_Gold());
        Assert.Equal(2, Pref("health"));
        Assert.True(Constants.isValidPurchase && Active("CongratsButtons"));
    }

    [Fact]
    public void Inventory_refuses_a_purchase_without_gold_and_keeps_armor_and_medikits()
    {
        Menu();
        ActionHandler.setUIScreen(3);
        var inventory = Find<Store_Inventroy>();
        // With no gold the ammo item is refused: isValidPurchase is false and the not-enough-cash
        // panel shows.
        inventory.ItemClicked(0, 1);
        Assert.False(Constants.isValidPurchase);
        Assert.True(Active("NotEnoughCashButtons"));
        Assert.Equal(0, Pref("Ammo"));
        inventory.Set_Armor(3);
        // Set_Madikit adds 2 to the starting 1, so three consumes empty the stock and the fourth
        // returns false.
        inventory.Set_Madikit(2);
        Assert.Equal(3, inventory.Get_Armor());
        Assert.True(inventory.Consume_Madikit());
        Assert.Equal("3", Text("Medikits"));
        inventory.Consume_Madikit();
        Assert.True(inventory.Consume_Madikit());
        Assert.Equal(0, inventory.Get_Madikit());
        Assert.False(inventory.Consume_Madikit());
    }

    [Fact]
    public void Store_screen_buys_from_the_chosen_panel_and_its_buttons_act()
    {
        Menu();
        ActionHandler.setUIScreen(3);
        Run();
        var store = Find<Store_ScreenUI>();
        Find<Store_Inventroy>().Set_Total_Gold(500);
        // Panel 4's first sub item costs 400, leaving 100 of the 500. The purchase dialog opens
        // and raises isDialougeScreen, and Cancel lowers it again. The second buy, with only 100,
        // is refused.
        store.ButtonClicked(4);
        Run();
        store.SubItemClicked(1);
        Run();
        Assert.Equal(100, Pref("Gold"));
        Assert.True(Active("PurchaseDialog") && Constants.isDialougeScreen);
        store.BasicButtonClicked("Cancel");
        Run();
        Assert.False(Active("PurchaseDialog") || Constants.isDialougeScreen);
        store.SubItemClicked(1);
        Run();
        Assert.True(Active("NotEnoughCashButtons") && !Active("CongratsButtons"));
        store.BasicButtonClicked("Video");
        Run();
        Assert.True(Active("StoreVideoDialog"));
        // continueBtn leads to Mission1 within a second.
        store.continueBtn();
        Run(1f);
        Assert.Equal("Mission1", Application.loadedLevelName);
    }

    [Fact]
    public void Store_screen_store_button_opens_the_coin_shop()
    {
        Menu();
        ActionHandler.setUIScreen(3);
        Find<Store_ScreenUI>().BasicButtonClicked("Store");
        Run();
        Assert.True(Active("Screen4"));
    }

    [Fact]
    public void Store_selection_shows_locked_weapons_with_price_and_buys_them()
    {
        Menu();
        ActionHandler.setUIScreen(3);
        Run();
        var selection = Find<Store_Selection_Handler>();
        // The medikit tab is shown first, on Medikit0.
        Assert.Equal("Medikit0", Text("ItemName"));
        selection.Clicks_Handler("Weapon");
        // Weapon 1 maps to active_weapon_no 2 and is owned, so Continue shows. Weapon 2 is locked
        // at 800, so Buy shows instead and its icon turns gray.
        selection.Click_weapon(1);
        Assert.True(Active("ContinueButton"));
        Assert.Equal(2, Game_Controller.Instance.active_weapon_no);
        selection.Click_weapon(2);
        Assert.Equal("800", Text("ItemPrice"));
        Assert.True(Active("BuyButton"));
        Assert.False(Active("ContinueButton"));
        Assert.Equal(Color.gray, Tint("WeaponIcon2"));
        // With no gold the buy fails; after 900 more it succeeds, leaving 100 and setting
        // Weapons_2.
        selection.Buy_Click();
        Assert.True(Active("StoreBuyFail"));
        Find<Store_Inventroy>().Set_Total_Gold(900);
        selection.Buy_Click();
        Assert.True(Active("StoreBuyDone"));
        Assert.False(Active("StoreBuyFail"));
        Assert.Equal(100, Pref("Gold"));
        Assert.Equal(1, Pref("Weapons_2"));
    }

    [Fact]
    public void Store_selection_medikit_tab_highlights_and_hands_the_purchase_on()
    {
        Menu();
        ActionHandler.setUIScreen(3);
        Run();
        var selection = Find<Store_Selection_Handler>();
        selection.click_Medikit(2);
        Assert.Equal("Medikit2", Text("ItemName"));
        Assert.Equal("800", Text("ItemPrice"));
        Assert.Equal(Color.gray, Tint("MedikitIcon2"));
        Assert.Equal(Color.white, Tint("MedikitIcon1"));
        Find<Store_Inventroy>().Set_Total_Gold(1000);
        // Switching to Weapon and back to Medikit without choosing an item leaves Buy without
        // effect on Weapons_2. Once medikit 2 is clicked again, Buy spends 800 of the 1000 and
        // sets Weapons_2.
        selection.Clicks_Handler("Weapon");
        selection.Clicks_Handler("Medikit");
        selection.Buy_Click();
        Run();
        Assert.Equal(0, Pref("Weapons_2"));
        selection.click_Medikit(2);
        selection.Buy_Click();
        Run();
        Assert.Equal(1, Pref("Weapons_2"));
        Assert.Equal(200, Pref("Gold"));
    }
}
