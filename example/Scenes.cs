// The scenes, built in code as a scene file would hold them: plain content, blank placeholder art.
using System.Linq;
using GallaVex.BattleTrain;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code. The menu name maps to BuildMenu and each mission name to
/// BuildGameplay, so every mission gets the same layout.
/// </summary>
public static class Scenes
{
    public const string Menu = "Main_MenuS";
    /// <summary>
    /// Each name here is registered as a gameplay scene, listed as a mission entry, and given to
    /// the loading screens as their scene list.
    /// </summary>
    public static readonly string[] Missions = { "Mission1", "Mission2" };
    /// <summary>
    /// Only the length is used below: one loading background per language, seven in all.
    /// </summary>
    static readonly string[] languages = { "English", "Chinese", "Dutch", "Japanese", "Portuguese", "French", "Arabic" };

    public static void Register()
    {
        Engine.AddScene(Menu, BuildMenu);
        foreach (var mission in Missions) Engine.AddScene(mission, BuildGameplay);
    }

    /// <summary>
    /// Parenting happens before activation. A null parent leaves the object at the root.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Creates a new named object carrying one component of type T.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The sprite is blank and carries the object's own name, so Show prints which art each image
    /// stands for.
    /// </summary>
    static Image Picture(string name, Transform parent, bool active = true)
    {
        var image = Add<Image>(name, parent, active);
        image.sprite = Art(name);
        return image;
    }

    static Sprite Art(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// Makes sprites numbered from 0. For example, Arts("title_", 7) gives title_0 to title_6.
    /// </summary>
    static Sprite[] Arts(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => Art(name + i)).ToArray();
    }

    static AudioSource Source(GameObject go, string clip)
    {
        var source = go.AddComponent<AudioSource>();
        // A null clip name leaves the source with no clip.
        source.clip = clip == null ? null : new AudioClip { name = clip };
        return source;
    }

    /// <summary>
    /// Makes numbered children, inactive unless asked. For example, Objs("WeaponButton", t, 3)
    /// makes WeaponButton0 to WeaponButton2.
    /// </summary>
    static GameObject[] Objs(string name, Transform parent, int count, bool active = false)
    {
        return Enumerable.Range(0, count).Select(i => Obj(name + i, parent, active)).ToArray();
    }

    static void BuildMenu()
    {
        // The controllers and constants are created before the canvas, so they exist first in the
        // scene.
        Add<Game_Controller>("Game_Controller").totalLevels = 5;
        Add<Constants>("Constants");
        var sound = Add<Sound_Controller>("Sound_Controller");
        // One object carries three sources: background music, the wagon engine at 0.6 volume, and
        // an empty source whose clip PlaySFX sets on each play.
        sound.ref_AudioSourceBG = Source(sound.gameObject, "menu_music");
        sound.ref_AudioSourceWagon = Source(sound.gameObject, "wagon_engine");
        sound.ref_AudioSourceWagon.volume = 0.6f;
        sound.ref_AudioSourceSFX = Source(sound.gameObject, null);
        sound.btnClip = new AudioClip { name = "button" };
        sound.gameCompleteClip = new AudioClip { name = "game_complete" };
        Add<ActionHandler>("ActionHandler");

        var canvas = Obj("Canvas").transform;
        var top = Add<TopBarUI>("TopBar", canvas);
        // The back button and the reward video panel start inactive, while the exit button and the
        // currency labels start active at "0".
        top.BackButton = Obj("BackButton", top.transform, false);
        top.ExitButton = Obj("ExitButton", top.transform);
        top.Gold_text = Label("Gold", top.transform, "0");
        top.Gems_Text = Label("Gems", top.transform, "0");
        top.ref_video_panel = Obj("RewardVideoPanel", top.transform, false);

        var inventory = BuildInventory(canvas);
        var screens = Add<UIScreens>("Screens", canvas);
        screens.ref_cams = new Camera[0];
        // Seven screens indexed 0 to 6, with only Screen0 active. That is the index Show reports
        // under "screen shown".
        screens.ref_screens = Enumerable.Range(0, 7).Select(i => Obj("Screen" + i, screens.transform, i == 0)).ToArray();
        Transform[] s = screens.ref_screens.Select(o => o.transform).ToArray();
        // Index order fixes each screen's role: 0 main menu, 1 weapons, 2 missions and cars, 3
        // store, 4 an empty coin shop, 5 animals, and 6 language.
        BuildMainMenu(s[0]);
        BuildWeapons(s[1]);
        BuildSelection(s[2]);
        BuildStore(s[3], inventory);
        Obj("CoinShop", s[4]);
        BuildAnimals(s[5]);
        s[6].gameObject.AddComponent<Language_Screen>();
    }

    /// <summary>
    /// Builds five inventory types with three subtypes each. Types line up with their prefs keys by
    /// index.
    /// </summary>
    static Store_Inventroy BuildInventory(Transform canvas)
    {
        var inventory = Add<Store_Inventroy>("Store_Inventroy", canvas);
        string[] types = { "Ammo", "Weapons", "Grenades", "Vehicle", "Healthkits" };
        // Healthkits is stored under the key "health", while the others use their own names.
        string[] keys = { "Ammo", "Weapons", "Grenades", "Vehicle", "health" };
        // Subtype i costs i*400 and holds i+1; for example, Ammo_2 costs 800 with quantity 3. Only
        // Weapons (t == 1) gets a button and an "Equipped" label per subtype.
        inventory.ref_Inventory_Types = types.Select((type, t) => new Store_Inventroy.Inventory_Types
        {
            inventory_name = type,
            _PlayerPrefesKey = keys[t],
            ref_Inventory_Sub_Types = Enumerable.Range(0, 3).Select(i => new Store_Inventroy.Inventory_subTypes
            {
                inventory_Sub_name = type + "_" + i,
                ref_obj = t == 1 ? Add<Button>(type + "_" + i, inventory.transform) : null,
                equipped_text = t == 1 ? Label(type + "_" + i + "_equipped", inventory.transform, "Equipped") : null,
                price = i * 400,
                quantity = i + 1
            }).ToArray()
        }).ToArray();
        // Purchase data is an empty array, not null.
        inventory.ref_IAP_Data = new Store_Inventroy.ref_IAP_Meta[0];
        inventory.ref_Armor_Text = Label("Armor", inventory.transform);
        inventory.ref_Madikit_Text = Label("Medikits", inventory.transform);
        return inventory;
    }

    static void BuildMainMenu(Transform screen)
    {
        var menu = screen.gameObject.AddComponent<MainMenuUI>();
        // The settings dialog starts inactive and holds two sound buttons, on and off sprites, and
        // a sensitivity slider.
        var settings = Add<Setting_Screen>("SettingDialog", screen, false);
        settings.Sound_btn = Picture("SoundButton", settings.transform).gameObject;
        settings.Music_btn = Picture("MusicButton", settings.transform).gameObject;
        settings.OnSprite = Art("on");
        settings.OffSprite = Art("off");
        settings.sensitivity_Slider = Add<Slider>("Sensitivity", settings.transform);
        menu.SettingDialouge = settings.gameObject;
        // The exit, daily reward, free-coins and language dialogs all start inactive, while the
        // remove-ads button starts active.
        menu.ExitDialouge = Obj("ExitDialog", screen, false);
        menu.removeAdsButton = Obj("RemoveAdsButton", screen);
        menu.Daily_Panel = Obj("DailyRewardPanel", screen, false);
        menu.Video_Dialouge = Obj("FreeCoinsDialog", screen, false);
        menu.Language_Pannel = Obj("LanguagePanel", screen, false);
        var title = Add<tittle_Change_Sprite>("Title", screen);
        title.Tittle_Image = title.gameObject.AddComponent<Image>();
        // The title image gets seven sprites, title_0 to title_6.
        title.tittle_Sprites = Arts("title_", 7);
    }

    static void BuildWeapons(Transform screen)
    {
        var weapons = screen.gameObject.AddComponent<Weapons_Screen>();
        // Three guns with ids 1 to 3, priced 300, 600 and 900.
        weapons.ref_Weapons_Meta = Enumerable.Range(0, 3).Select(i => new Weapons_Screen.Weapons_Meta
        {
            Weapon_Name = "Gun" + i, Weapon_Id = i + 1, Weapon_Price = 300 * (i + 1), EquiptSprite = Art("gun" + i)
        }).ToArray();
        // The purchase dialog starts inactive, with its heading and text labels as children.
        weapons.IsPurchaseSuccesDialouge = Obj("WeaponDialog", screen, false);
        weapons.DialougeHeadingText = Label("WeaponDialogHeading", weapons.IsPurchaseSuccesDialouge.transform);
        weapons.DialougeDescriptionText = Label("WeaponDialogText", weapons.IsPurchaseSuccesDialouge.transform);
        var carousel = Add<Change_Weapons_Button>("WeaponButtons", screen);
        // Three weapon buttons, all inactive.
        carousel.weapons_Buttons = Objs("WeaponButton", carousel.transform, 3);
    }

    static void BuildSelection(Transform screen)
    {
        var missions = screen.gameObject.AddComponent<Mission_SelectionUI>();
        missions.ref_popUP = Obj("MissionPopup", screen, false);
        missions.ref_heading = Label("MissionPopupHeading", missions.ref_popUP.transform);
        missions.ref_msg = Label("MissionPopupText", missions.ref_popUP.transform);
        // Mission entries follow the order of Missions. Each gets an object, a lock object and a
        // price of 1000 times its index, so Mission1 costs 0 and Mission2 costs 1000.
        missions.ref_total_missions = Missions.Select((name, i) => new Mission_SelectionUI.Missions_Meta
        {
            ref_mission = Obj(name, screen), ref_lockImg = Obj(name + "Lock", screen), price = 1000 * i
        }).ToArray();
        var sprites = Add<change_Mission_Sprites>("MissionSprites", screen);
        // One inactive mission sprite object per mission.
        sprites.mission_Sprites = Objs("MissionSprite", sprites.transform, Missions.Length);

        var cars = Add<car_selection_Handler>("CarSelection", screen);
        Transform c = cars.transform;
        cars.car_Name = Label("CarName", c);
        cars.Car_Image = Picture("CarImage", c);
        cars.Buy_Car = Obj("BuyCarButton", c);
        cars.car_price = Label("CarPrice", c);
        cars.play_Btn = Obj("PlayButton", c);
        cars.ref_text_health = Label("HealthPacks", c);
        string[] names = { "Rover", "Tanker", "Striker" };
        // Rover, Tanker and Striker get ids 0 to 2, prices 0, 300 and 600, and 1 to 3 health
        // packs. Their models start inactive.
        cars.ref_car_Details = names.Select((name, i) => new car_selection_Handler.car_Details
        {
            ref_car_name = name, ref_car_id = i, ref_car_price = 300 * i, model = Obj(name + "Model", c, false), ref_health_pack = i + 1
        }).ToArray();
        // The buy popup and its success and fail children all start inactive.
        cars.Buy_Popup = Obj("BuyCarPopup", c, false);
        cars.buy_success = Obj("BuyCarSuccess", cars.Buy_Popup.transform, false);
        cars.buy_fail = Obj("BuyCarFail", cars.Buy_Popup.transform, false);
        cars.Video_Btn = Obj("CarVideoButton", c);
        cars.Video_Dialouge = Obj("CarVideoDialog", c, false);
        cars.loadingScreen = BuildLoading("LoadingScreen", screen);
    }

    static GameObject BuildLoading(string name, Transform parent)
    {
        // A loading screen that starts inactive, with its bar at fill 0 and its label at "0%".
        // Both the car selection and the store build one.
        var loading = Add<loadingScene>(name, parent, false);
        loading.ref_Loadig_Bar = Picture(name + "Bar", loading.transform).gameObject;
        loading.ref_Loadig_Bar.GetComponent<Image>().fillAmount = 0f;
        loading.ref_Loadig_Bar_percentage = Label(name + "Percent", loading.transform, "0%");
        loading.ref_sceneList = Missions;
        loading.ref_selectSceneType = loadingScene.SceneType.mainUI;
        loading.BG_Image = Picture(name + "Background", loading.transform);
        // One background per language, loading_0 to loading_6.
        loading.Bg_Sprites = Arts("loading_", languages.Length);
        return loading.gameObject;
    }

    static void BuildStore(Transform screen, Store_Inventroy inventory)
    {
        var store = screen.gameObject.AddComponent<Store_ScreenUI>();
        // Five tabs and five panels, all active, numbered 0 to 4.
        store.ref_Btns = Objs("StoreTab", screen, 5, true);
        store.ref_Pannles = Objs("StorePanel", screen, 5, true);
        store.Video_Dialouge = Obj("StoreVideoDialog", screen, false);
        store.IsPurchaseSuccessDialouge = Obj("PurchaseDialog", screen, false);
        store.congrats_Dialouge_Btns = Obj("CongratsButtons", store.IsPurchaseSuccessDialouge.transform, false);
        store.not_Enough_Cash_Dialouge_Btns = Obj("NotEnoughCashButtons", store.IsPurchaseSuccessDialouge.transform, false);
        store.videoBtn = Obj("StoreVideoButton", screen);
        store.Continue_Btn = Obj("ContinueButton", screen, false);
        store.LoadingScreen = BuildLoading("StoreLoadingScreen", screen);

        // A second handler sits on the same screen object as Store_ScreenUI and works from the
        // shared inventory.
        var selection = screen.gameObject.AddComponent<Store_Selection_Handler>();
        selection.Object_name = Label("ItemName", screen);
        selection.Object_Image = Picture("ItemImage", screen);
        selection.Buy_Objects = Obj("BuyButton", screen);
        selection.object_price = Label("ItemPrice", screen);
        selection.ref_store_Setting = inventory;
        // Both handlers hold the same Continue button object.
        selection.Continue_Btn = store.Continue_Btn;
        // Weapons 0 to 2 cost 0, 400 and 800, each with its own icon image. The medikits below use
        // the same prices.
        selection.ref_weapons_Details = Enumerable.Range(0, 3).Select(i => new Store_Selection_Handler.weapons_Details
        {
            ref_weapon_name = "Weapon" + i, ref_weapon_id = i, ref_price = 400 * i,
            ref_weapon_sprite = Art("weapon" + i), ref_weapon_image = Picture("WeaponIcon" + i, screen)
        }).ToArray();
        selection.ref_Medikit_Details = Enumerable.Range(0, 3).Select(i => new Store_Selection_Handler.Medikit_Details
        {
            ref_medikit_name = "Medikit" + i, ref_medikit_id = i, ref_medikit_price = 400 * i,
            ref_medikit_sprite = Art("medikit" + i), ref_medikit_image = Picture("MedikitIcon" + i, screen)
        }).ToArray();
        // The buy popup and its fail and done children start active.
        selection.ref_buy_Popup = Obj("StoreBuyPopup", screen);
        selection.ref_fail_buy_Popup = Obj("StoreBuyFail", selection.ref_buy_Popup.transform);
        selection.ref_comp_buy_Popup = Obj("StoreBuyDone", selection.ref_buy_Popup.transform);
    }

    static void BuildAnimals(Transform screen)
    {
        var animals = screen.gameObject.AddComponent<Animal_Selection_Handler>();
        animals.animal_name = Label("AnimalName", screen);
        animals.animal_Image = Picture("AnimalImage", screen);
        animals.Next_Btn = Obj("AnimalNextButton", screen);
        string[] names = { "Bear", "Wolf", "Boar", "Lion", "Rhino" };
        // Five animals, each with a sprite named after it and its own icon image.
        animals.ref_Animals_Details = names.Select(name => new Animal_Selection_Handler.Animals_Details
        {
            ref_animal_name = name, ref_animal_sprite = Art(name), ref_animal_image = Picture(name + "Icon", screen)
        }).ToArray();
    }

    static void BuildGameplay()
    {
        // The camera sits at z -50, in front of the splines, which lie in the z = 0 plane.
        var cam = Add<Camera>("Main Camera");
        cam.transform.position = new Vector3(0f, 0f, -50f);
        cam.gameObject.AddComponent<CameraShake>();
        var meta = Add<LevelMeta>("LevelMeta");
        // Level values: 2 player copies, 2 train copies and 60 for the level time.
        meta.ref_player_copies = 2;
        meta.ref_Train_copies = 2;
        meta.ref_Time_level = 60;
        // Two rails, one at y -10 and one at y 10.
        Spline("SPLINE_A", -10f);
        Spline("SPLINE_B", 10f);

        var canvas = Obj("Canvas");
        var healthBar = Add<Slider>("HealthBar", canvas.transform, false);
        healthBar.value = 1f;
        // A single shader is shared by every material made for the wagons.
        var shader = Engine.AddShader("Standard");
        var rail = Add<RailwaysSplineManager>("RailwaysSplineManager");
        Source(rail.gameObject, null);
        Source(rail.gameObject, null);
        // Sound clips are set on the SoundManager found on the rail manager's own object.
        var sounds = rail.GetComponent<SoundManager>();
        sounds.sfxclips = new[] { new AudioClip { name = "rails" }, new AudioClip { name = "wind" } };
        sounds.Musicclips = new[] { new AudioClip { name = "battle_music" } };
        sounds.impactClips = new[] { new AudioClip { name = "impact" } };
        // The player wagon runs on SPLINE_A and the enemy on SPLINE_B. The spline name also
        // prefixes each wagon body's first material, such as SPLINE_A_customColor_mtl.
        rail.wagons = new[]
        {
            new train { Wagon = Wagon("PlayerWagon", "SPLINE_A", shader), AttachTo = trainMode.SPLINE_A },
            new train { Wagon = Wagon("EnemyWagon", "SPLINE_B", shader), AttachTo = trainMode.SPLINE_B }
        };
        // The sleeper prefab measures 3 by 0.2 by 1. Eight are placed per rail, facing along it.
        var sleeper = Engine.Prefab("Sleeper", p => p.AddComponent<MeshRenderer>().bounds = new Bounds(new Vector3(), new Vector3(3f, 0.2f, 1f)));
        sleeper.AddComponent<SplineWalkerRail>();
        rail.railway = new[] { new decor { items = sleeper.transform, frequency = 8, lookForward = true } };
        rail.animClus = Add<Animator>("RailItems");
        rail.animWagon = Add<Animator>("WagonInterior");
        // The speed slider and the health bar both start inactive.
        rail.slider = Add<Slider>("SpeedSlider", canvas.transform, false);
        rail.healthbar = healthBar;
        rail.canvas = canvas;
        rail.healthbars = true;
        rail.trainAutomatic = true;
        rail.time_level = Label("Timer", canvas.transform);

        var panel = Add<GamePlayCanvasPanel>("GamePlayCanvasPanel", canvas.transform);
        panel.ref_LoadingScreen = Obj("GameLoadingScreen", panel.transform, false);
        panel.ref_informatin_Dailog = Obj("InformationDialog", panel.transform, false);
        panel.ref_boost = Obj("Boost", panel.transform, false);
        // Status panels are indexed 0 pause, 1 complete and 2 failed. The rail manager gets only
        // complete and failed, in that order.
        panel.ref_gameStatusPanel = new[]
        {
            Add<PausePanel>("PausePanel", panel.transform, false).gameObject,
            Obj("CompletePanel", panel.transform, false),
            Add<LevelFailedPanel>("FailedPanel", panel.transform, false).gameObject
        };
        rail.ref_level_panel = new[] { panel.ref_gameStatusPanel[1], panel.ref_gameStatusPanel[2] };
        panel.Available_health_Pack = Label("HealthPackCount", panel.transform);
        panel.ref_medikit_used = Label("MedikitMessage", panel.transform);
        // The medikit message label starts disabled.
        panel.ref_medikit_used.enabled = false;

        // Extra behaviours share one object and get no settings.
        var extras = Obj("Extras");
        extras.AddComponent<ActiveZone>();
        extras.AddComponent<Readme>();
        extras.AddComponent<ChartCall>();
        extras.AddComponent<AdvertisementTest>();
        extras.AddComponent<Ad>();
    }

    static void Spline(string name, float y)
    {
        // Seven points make two cubic curves from x -60 to 60, swinging 4 above and below the
        // given height.
        var spline = Add<BezierSpline>(name);
        spline.points = new[]
        {
            new Vector3(-60f, y, 0f), new Vector3(-40f, y + 4f, 0f), new Vector3(-20f, y - 4f, 0f), new Vector3(0f, y, 0f),
            new Vector3(20f, y + 4f, 0f), new Vector3(40f, y - 4f, 0f), new Vector3(60f, y, 0f)
        };
    }

    static Transform Wagon(string name, string spline, Shader shader)
    {
        // After adding CenturionController, the callback fetches Animator, AudioSource,
        // SplineWalkerWagon and BoxCollider with GetComponent and uses them directly, so they must
        // be on the object by then.
        return Engine.Prefab(name, wagon =>
        {
            wagon.AddComponent<CenturionController>();
            wagon.GetComponent<Animator>().SetInteger("health", 100);
            wagon.GetComponent<AudioSource>().clip = new AudioClip { name = "wagon_engine" };
            var walker = wagon.GetComponent<SplineWalkerWagon>();
            // The walker loops over its spline with a duration of 20.
            walker.duration = 20f;
            walker.mode = SplineWalkerWagon.splineWalkerMode.Loop;
            wagon.GetComponent<BoxCollider>().size = new Vector3(3f, 3f, 3f);
            wagon.AddComponent<TrainColor>().damMat = new Material(shader) { name = "damage_mtl" };
            // The wheels get a procedural material. The body gets the spline-named colour material
            // and a glass material, in that order.
            Add<MeshRenderer>("wheels", wagon.transform).sharedMaterial = new ProceduralMaterial(shader) { name = "wheels_substance" };
            var body = Add<MeshRenderer>("wagon_base", wagon.transform);
            body.bounds = new Bounds(new Vector3(), new Vector3(2f, 2f, 4f));
            body.materials = new[] { new Material(shader) { name = spline + "_customColor_mtl" }, new Material(shader) { name = "glass_mtl" } };
            // Adds one particle shooter child per projectile name. These are the names "hit NAME
            // PROJECTILE" looks up.
            foreach (var projectile in new[] { "Missil_firee_small", "Cannon_fire_main", "Cannon_fire_small", "MachinegunSingleLongSpark" })
                Add<ParticleShooter>(projectile, wagon.transform);
        }).transform;
    }
}
