using System;
using System.IO;
using System.Linq;
using GallaVex.BattleTrain;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameplayTests : GameTest
{
    /// <summary>
    /// The tests rely on this order: wagons 0 and 1 react as the player's (clicks toggle them, and
    /// losing wagon 1 fails the level), and wagons 2 and 3 react as the enemy's.
    /// </summary>
    static CenturionController[] Wagons() { return Object.FindObjectsOfType<CenturionController>(); }

    /// <summary>
    /// The value is clamped to 0..1 by the Slider, so it reads as health left over full health.
    /// </summary>
    static float Bar(string name) { return GameObject.Find(name).GetComponent<Slider>().value; }

    /// <summary>
    /// Each call is one particle hit from the projectile object found by name, and the damage taken
    /// depends on which projectile is named.
    /// </summary>
    static void Hit(CenturionController wagon, string projectile, int times = 1)
    {
        for (int i = 0; i < times; i++) wagon.SendMessage("OnParticleCollision", GameObject.Find(projectile));
    }

    /// <summary>
    /// The mouse is placed over the wagon's screen point before OnMouseDown is sent, so code that
    /// reads the mouse position during the click sees this wagon under it.
    /// </summary>
    static void Click(Component wagon)
    {
        Engine.SetMouse(Camera.main.WorldToScreenPoint(wagon.transform.position));
        wagon.SendMessage("OnMouseDown");
    }

    [Fact]
    public void Rails_spawn_wagons_with_their_bars_and_items_that_follow_the_rails()
    {
        Gameplay();
        // Bars are named HealthBar-<spline>-<index>, two per rail, and must come back in this
        // order.
        Assert.Equal(new[] { "HealthBar-SPLINE_A-0", "HealthBar-SPLINE_A-1", "HealthBar-SPLINE_B-0", "HealthBar-SPLINE_B-1" },
            Object.FindObjectsOfType<Slider>().Select(s => s.name));
        Assert.Equal(16, Object.FindObjectsOfType<SplineWalkerRail>().Length);
        var rail = Find<RailwaysSplineManager>();
        var walker = Wagons()[2].GetComponent<SplineWalkerWagon>();
        Vector3 start = walker.transform.position;
        Run(1f);
        Assert.True((walker.transform.position - start).magnitude > 1f);
        // Progress passes through Sample on the second fixed length table before GetPoint, and
        // exact equality means the walker uses that same mapping.
        Assert.Equal(walker.spline.GetPoint(rail.Sample(rail.splineFixed[1], walker.progress)), walker.transform.position);
        rail.trainAutomatic = false;
        // With trainAutomatic off, the walker takes its progress from setTrainProgressEnemy, so
        // after one frame it sits at exactly 0.25.
        rail.setTrainProgressEnemy(0.25f);
        var item = Find<SplineWalkerRail>();
        Vector3 itemStart = item.transform.position;
        // A new railPosition moves the rail items within one frame.
        rail.railPosition = 0.2f;
        Run();
        Assert.Equal(0.25f, walker.progress);
        Assert.Equal(walker.spline.GetPoint(rail.Sample(rail.splineFixed[1], 0.25f)), walker.transform.position);
        Assert.NotEqual(itemStart, item.transform.position);
        rail.trainAutomatic = true;
        walker.mode = SplineWalkerWagon.splineWalkerMode.PingPong;
        walker.goingForward = false;
        // Walking backwards from 0.01, the walker is expected to reach 0 and turn round within the
        // 0.2 s run, keeping progress inside 0..1.
        walker.progress = 0.01f;
        Run();
        Assert.True(walker.goingForward);
        Assert.InRange(walker.progress, 0f, 1f);
    }

    [Fact]
    public void Rail_samples_its_length_tables()
    {
        Gameplay();
        var rail = Find<RailwaysSplineManager>();
        float[] table = { 0f, 10f, 30f };
        // Entries are spaced evenly over 0..1. So 0.75 falls at index 1.5, halfway between 10 and
        // 30, which gives 20. Inputs beyond either end give that end's entry.
        Assert.Equal(20f, rail.Sample(table, 0.75f));
        Assert.Equal(30f, rail.Sample(table, 1.5f));
        Assert.Equal(0f, rail.Sample(table, -1f));
        float[] dense = { 0f, 0.5f, 1f, 1.5f };
        // 0.6 lies a fifth of the way from 0.5 to 1, at index 1.2. The expected 0.3 equals 1.2
        // over the 4 entries, just as 1 at index 2 gives 2/4 = 0.5.
        Assert.Equal(0.3f, rail.SampleFromLenght(dense, 0.6f), 5);
        Assert.Equal(0f, rail.SampleFromLenght(dense, 0f));
        Assert.Equal(0.5f, rail.SampleFromLenght(dense, 1f));
        Assert.True(rail.maxLenght[0] > 120f);
    }

    [Fact]
    public void Level_timer_counts_down_and_time_out_fails_the_level()
    {
        Gameplay();
        // This is the timer text after the opening 0.2 s run.
        Assert.Equal("59", Text("Timer"));
        Find<RailwaysSplineManager>().Timer_value = 1f;
        // With one second left, the failed panel is still hidden 7.5 s later and shown by 8.5 s,
        // so it appears several seconds after time runs out rather than at once.
        Run(7.5f);
        Assert.False(Active("FailedPanel"));
        Run(1f);
        Assert.True(Active("FailedPanel"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void Last_player_wagon_at_no_health_fails_the_level()
    {
        Gameplay();
        // Ten main-cannon hits on wagon 1 end the level, and its bar can no longer be found.
        Hit(Wagons()[1], "Cannon_fire_main", 10);
        Run(7.5f);
        Assert.True(Active("FailedPanel"));
        Assert.False(Active("HealthBar-SPLINE_A-0"));
    }

    [Fact]
    public void Last_enemy_wagon_at_no_health_wins_the_level_and_unlocks_the_next()
    {
        // With two levels unlocked, winning level 2 raises Mission1Levels to 3.
        PlayerPrefs.SetInt("Mission1Levels", 2);
        Gameplay();
        Hit(Wagons()[3], "Cannon_fire_main", 10);
        // The complete panel is still hidden at 5.5 s and shown by 6.5 s, together with the
        // game_complete sound effect.
        Run(5.5f);
        Assert.False(Active("CompletePanel"));
        Run(1f);
        Assert.True(Active("CompletePanel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(3, Pref("Mission1Levels"));
        Assert.Equal("game_complete", Find<Sound_Controller>().ref_AudioSourceSFX.clip.name);
    }

    [Fact]
    public void A_hit_takes_damage_by_projectile_and_moves_its_own_bar()
    {
        LoadGameplay();
        // No frame has run yet, so the slider is already active when the scene's Start methods
        // first run.
        Find<RailwaysSplineManager>().slider.gameObject.SetActive(true);
        Run();
        var wagon = Wagons()[2];
        Hit(wagon, "Cannon_fire_main");
        Hit(wagon, "Cannon_fire_small");
        Hit(wagon, "Missil_firee_small");
        Hit(wagon, "MachinegunSingleLongSpark");
        // Together the five hits, wheels included, take 18.1 health, from 100 to 81.9.
        Hit(wagon, "wheels");
        Run();
        Assert.Equal(81.9f, wagon.wagonHealth);
        // A health of 81.9 must read as exactly 0.82, not 0.819, and only the hit wagon's bar
        // moves.
        Assert.Equal(0.82f, Bar("HealthBar-SPLINE_B-0"));
        Assert.Equal(1f, Bar("HealthBar-SPLINE_B-1"));
        Assert.Equal(1f, Bar("HealthBar-SPLINE_A-0"));
        // The third AudioSource on SoundManager plays the impact clip and has finished within a
        // second.
        var impact = Find<SoundManager>().GetComponents<AudioSource>()[2];
        Assert.Equal("impact", impact.clip.name);
        Assert.True(impact.isPlaying);
        Run(1f);
        Assert.False(impact.isPlaying);
        // Nine more main-cannon hits on the 81.9 health left destroy the wagon and remove its bar.
        Hit(wagon, "Cannon_fire_main", 9);
        Run();
        Assert.False(Active("HealthBar-SPLINE_B-0"));
    }

    [Fact]
    public void Wagon_shoots_shakes_the_camera_and_a_click_toggles_a_player_wagon()
    {
        Gameplay();
        var wagon = Wagons()[0];
        wagon.shootCannon(2);
        Run();
        Assert.True(wagon.ps[2].GetComponent<ParticleSystem>().isPlaying);
        // The particle system of ps[2] plays, and one frame later its Shoot flag is false again.
        Assert.False(wagon.ps[2].Shoot);
        Vector3 rest = Camera.main.transform.position;
        wagon.cameraShake();
        // The shake displaces the camera within 0.1 s and puts it back exactly at rest by 0.6 s.
        Run(0.1f);
        Assert.NotEqual(rest, Camera.main.transform.position);
        Run(0.5f);
        Assert.Equal(rest, Camera.main.transform.position);
        Click(wagon);
        Assert.True(wagon.GetComponent<Animator>().GetBool("onOff"));
        Click(wagon);
        Assert.False(wagon.GetComponent<Animator>().GetBool("onOff"));
        // A click toggles onOff on player wagon 0 but leaves enemy wagon 2 unchanged.
        Click(Wagons()[2]);
        Assert.False(Wagons()[2].GetComponent<Animator>().GetBool("onOff"));
        string prefs = Path.GetTempFileName();
        // The command-line host gets a temporary prefs file and scripted console input: load
        // Mission1, start a shake, print the camera, then quit.
        Console.SetIn(new StringReader("SceneManager.LoadScene Mission1\nCenturionController.cameraShake\ninspect Main Camera\nquit\n"));
        string output = Log(() => Program.Main(new[] { prefs }));
        File.Delete(prefs);
        Assert.Contains("CameraShake", output);
        // The printed camera position must differ from the rest position measured above, so the
        // inspect runs while the shake still moves the camera.
        Assert.DoesNotContain("position = " + rest, output);
    }

    [Fact]
    public void Gameplay_panel_pauses_resumes_and_moves_between_levels()
    {
        Gameplay();
        var panel = Find<GamePlayCanvasPanel>();
        // Pause shows its panel, hides the bars and freezes time; Resume undoes all three.
        panel.ButtonClicked("Pause");
        Assert.True(Active("PausePanel"));
        Assert.False(Active("HealthBar-SPLINE_A-0"));
        Assert.Equal(0f, Time.timeScale);
        panel.ButtonClicked("Resume");
        Assert.True(Active("HealthBar-SPLINE_A-0"));
        Assert.Equal(1f, Time.timeScale);
        panel.ButtonClicked("Next");
        Run();
        Assert.Equal(3, Game_Controller.Instance.selected_Level);
        // Next loads the scene again with level 3, so the panel found afterwards is a new
        // instance.
        Assert.NotSame(panel, Find<GamePlayCanvasPanel>());
        Find<GamePlayCanvasPanel>().ButtonClicked("Restart");
        Run();
        Assert.Equal("Mission1", Application.loadedLevelName);
        Find<GamePlayCanvasPanel>().ButtonClicked("Home");
        Run();
        Assert.Equal(Scenes.Menu, Application.loadedLevelName);
        // Going home must leave exactly one Game_Controller and one Sound_Controller, and the menu
        // music plays again.
        Assert.Single(Object.FindObjectsOfType<Game_Controller>());
        Assert.Single(Object.FindObjectsOfType<Sound_Controller>());
        Assert.True(Find<Sound_Controller>().ref_AudioSourceBG.isPlaying);
    }

    [Fact]
    public void First_level_shows_the_information_dialog_after_three_seconds()
    {
        Gameplay(1);
        // Gameplay has already run 0.2 s, so the dialog is hidden at 2.7 s and shown by 3.2 s. It
        // stops time until "ok" is clicked.
        Run(2.5f);
        Assert.False(Active("InformationDialog"));
        Run(0.5f);
        Assert.True(Active("InformationDialog"));
        Assert.Equal(0f, Time.timeScale);
        Find<GamePlayCanvasPanel>().ButtonClicked("ok");
        Assert.False(Active("InformationDialog"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Medikit_restores_the_wagon_or_says_there_is_none()
    {
        Gameplay();
        // One medikit is stored under the health pref.
        PlayerPrefs.SetInt("health", 1);
        var wagon = Game_Controller.Instance.ref_centurionController;
        Hit(wagon, "Cannon_fire_main");
        var panel = Find<GamePlayCanvasPanel>();
        panel._Restore_Player_Health();
        Run();
        Assert.Equal(100, wagon.wagonHealth);
        Assert.Equal("You Have Used MediKit", Text("MedikitMessage"));
        // Using it restores the hit wagon to 100 health and leaves a count of 0.
        Assert.Equal("0", Text("HealthPackCount"));
        Run(2f);
        // After 2 s the message is hidden by disabling its Text; the object itself stays findable.
        Assert.False(GameObject.Find("MedikitMessage").GetComponent<Text>().enabled);
        panel._Restore_Player_Health();
        // With none left, only this message changes, and its double space is part of the expected
        // text.
        Assert.Equal("You Have No more  MediKit", Text("MedikitMessage"));
        Assert.Equal(0, Pref("health"));
    }

    [Fact]
    public void Rail_controls_drive_the_animators_and_bars()
    {
        Gameplay();
        var rail = Find<RailwaysSplineManager>();
        Animator main = rail.GetComponent<Animator>();
        // All five keys are held during a single 0.05 s frame, and together they set every checked
        // animator flag.
        foreach (var key in new[] { KeyCode.S, KeyCode.E, KeyCode.W, KeyCode.X, KeyCode.C }) Engine.Press(key);
        Run(0.05f);
        Assert.True(main.GetBool("start") && main.GetBool("end") && rail.animClus.GetBool("start") && rail.animClus.GetBool("end"));
        Assert.True(rail.animWagon.GetBool("start") && rail.animWagon.GetBool("onOff") && rail.animWagon.GetBool("end"));
        var wagons = Wagons().Select(w => w.GetComponent<Animator>()).ToArray();
        rail.Damage70Button();
        Run();
        // Damage70 sets health 70 on every wagon animator and moves bar B-1 to 0.7. Damage30 then
        // takes effect without a frame running.
        Assert.All(wagons, a => Assert.Equal(70, a.GetInteger("health")));
        Assert.Equal(0.7f, Bar("HealthBar-SPLINE_B-1"));
        rail.Damage30Button();
        Assert.All(wagons, a => Assert.Equal(30, a.GetInteger("health")));
        rail.launchWeaponsanim();
        Run(1.6f);
        // After 1.6 s, only wagons 2 and 3 have onOff set.
        Assert.Equal(new[] { false, false, true, true }, wagons.Select(a => a.GetBool("onOff")));
        rail.onOffW(false);
        Run(1.6f);
        Assert.All(wagons, a => Assert.False(a.GetBool("onOff")));
        rail.DestroyButton();
        rail.rebirthAllButton();
        // Rebirth after Destroy sets every wagon back to health 100 with the rebirth flag set.
        Assert.All(wagons, a => Assert.True(a.GetInteger("health") == 100 && a.GetBool("rebirth")));
        rail.InteractiveMode(false);
        rail.AutoMode(false);
        rail.showHealthBar(false);
        // These switches disable the main animator, clear autoMode and hide the bars.
        Assert.False(main.enabled || rail.autoMode || Active("HealthBar-SPLINE_A-1"));
        rail.setTrainProgress(1f);
        // trainPositionA is expected to equal the last frame's deltaTime to four decimal places,
        // not 1.
        Assert.Equal(Time.deltaTime, rail.trainPositionA, 4);
    }

    [Fact]
    public void Wagons_are_painted_with_the_rail_colour_and_take_the_damage_material()
    {
        LoadGameplay();
        var red = new Color(1f, 0f, 0f, 1f);
        // The colour is set before the first frame, so the wagons' Start paints with it.
        Find<RailwaysSplineManager>().trainColor = red;
        Run();
        var wagon = Find<TrainColor>();
        Material[] body = wagon.transform.Find("wagon_base").GetComponent<MeshRenderer>().materials;
        Assert.Equal((Vector4)red, body[0].GetVector("_Color"));
        // Only the first body material takes the colour; the second keeps its unset zero vector.
        Assert.Equal(new Vector4(), body[1].GetVector("_Color"));
        Assert.Equal(red, wagon.trainSubstance.GetProceduralColor("customColor"));
        Assert.True(wagon.trainSubstance.isRebuilt);
        var blue = new Color(0f, 0f, 1f, 1f);
        wagon.SetSubstanceColor(blue);
        Assert.Equal(blue, wagon.trainSubstance.GetProceduralColor("customColor"));
        wagon.transform.Find("wagon_base").GetComponent<MeshRenderer>().materials = new[] { body[1], body[0] };
        wagon.setWagonColor(blue);
        // After the swap, body[0] sits in the second slot and still takes the colour, so the
        // painted material is not chosen by its slot.
        Assert.Equal((Vector4)blue, body[0].GetVector("_Color"));
        Assert.Equal(new Vector4(), body[1].GetVector("_Color"));
        wagon.SetDamageMaterial();
        // Every renderer under the wagon ends up sharing the single damage material.
        Assert.All(wagon.GetComponentsInChildren<Renderer>(), r => Assert.Same(wagon.damMat, r.sharedMaterial));
    }

    [Fact]
    public void Sound_managers_play_ambience_music_and_wagons_at_the_controller_volume()
    {
        Gameplay();
        AudioSource[] audios = Find<SoundManager>().GetComponents<AudioSource>();
        Assert.True(audios[0].isPlaying && audios[1].isPlaying);
        Assert.Contains(audios[0].clip.name, new[] { "rails", "wind" });
        Assert.Equal("battle_music", audios[1].clip.name);
        // The ambience clip is either rails or wind, music plays on the second source, and the
        // menu background music is stopped.
        Assert.False(Find<Sound_Controller>().ref_AudioSourceBG.isPlaying);
        var engine = Wagons()[0].GetComponent<AudioSource>();
        Assert.True(engine.isPlaying);
        Assert.Equal(0.6f, engine.volume);
        engine.volume = 0f;
        Run();
        // The engine sound plays at 0.6, and one frame after its volume reaches 0 it has stopped.
        Assert.False(engine.isPlaying);
    }

    [Fact]
    public void Failed_panel_stops_time_and_the_extras_attach_quietly()
    {
        string log = Log(() => Gameplay());
        Assert.DoesNotContain("Error", log);
        Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
        // Loading logs no error, and the Ad object reports a loaded banner module on the console.
        Assert.Contains("onModuleLoaded:banner", Log(() => Find<Ad>().SendMessage("onModuleLoadedEvent", "banner")));
        GameObject.Find("GamePlayCanvasPanel").transform.Find("FailedPanel").gameObject.SetActive(true);
        Run();
        // Activating the failed panel directly is enough to stop time within a frame.
        Assert.Equal(0f, Time.timeScale);
    }
}
