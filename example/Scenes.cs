/*
 * Builds each scene's objects in code for the stub engine. Start hands Engine the scene list and
 * Build, loads the first scene and steps one frame. Every later LoadLevel calls Build again after
 * the engine has removed the objects that are not kept. Build adds a GameControl first, then
 * either the menu's challenge, gifts and rock-pack widgets or Level1's player, pickups and texts.
 * The helpers make one object per component, and their call order is the order Screen prints and
 * Awake runs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's scenes, made as the editor's scene files would make them: each object in order, with
/// its fields wired. Every button is named after the method that its click calls.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Application.loadedLevel is an index into this array, and the load command accepts only these
    /// names.
    /// </summary>
    public static readonly string[] List = { "MainMenu", "Level1" };

    /// <summary>Starts the game as the engine does: the first scene, then one frame.</summary>
    public static void Start()
    {
        // Engine.Start clears every object, so calling this again begins a fresh run.
        Engine.Start(List, Build);
        Application.LoadLevel(List[0]);
        // The load only runs Awake; Start and the first Update come from this frame.
        Engine.Frame(Commands.Frame);
    }

    static void Build(string scene)
    {
        // Added on every load: a second GameControl destroys its own object in Awake once control
        // is set, so only one is listed after returning to the menu.
        Add<GameControl>("GameControl");
        // Any name other than MainMenu builds Level1.
        if (scene == "MainMenu")
        {
            MainMenu();
        }
        else
        {
            Level1();
        }
    }

    static void MainMenu()
    {
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.AddComponent<Adds>();
        mainCamera.AddComponent<DontDestroy>();

        ChallengeCollect collect = Add<ChallengeCollect>("ChallengeCollect");
        // Five buttons call CollectRank1 to CollectRank5; the sixth, Rank5Collected, has no click
        // handler.
        collect.collectRank = new[] { Click(collect.CollectRank1), Click(collect.CollectRank2), Click(collect.CollectRank3),
            Click(collect.CollectRank4), Click(collect.CollectRank5), Add<Button>("Rank5Collected") };
        collect.text = Many<Text>("Reward", 4);
        collect.requireInternet = Add<Text>("RequireInternet");

        ChallengeScoreSliders sliders = Add<ChallengeScoreSliders>("ChallengeScoreSliders");
        sliders.rankSlider = Many<Slider>("RankBar", 5);
        // The sliders script gets the same five button objects as ChallengeCollect, not new ones.
        sliders.collectRank01 = collect.collectRank[0];
        sliders.collectRank02 = collect.collectRank[1];
        sliders.collectRank03 = collect.collectRank[2];
        sliders.collectRank04 = collect.collectRank[3];
        sliders.collectRank05 = collect.collectRank[4];
        sliders.play = Add<Button>("StartChallenge");
        sliders.rank5Image = Add<Image>("Rank5Image");
        sliders.rankImage = Add<Image>("RankImage");
        sliders.rank5Text = Add<Text>("Rank5Text");

        Label<ChallengeScoreText>();
        ChallengeTimer timer = Add<ChallengeTimer>("ChallengeTimer");
        // Wired only once the timer exists; the button was made with Add, so its name is given
        // directly rather than taken from a method.
        sliders.play.onClick = timer.StartChallenge;
        Label<ChallengeTimerText>().challengeTimer = timer;

        // Its five stars start hidden, and WeaponNewStar shows the star at index weaponLvl minus
        // 1.
        collect.skillStatsMenu = Add<SkillsStatsMenu>("SkillsStatsMenu");
        collect.skillStatsMenu.weaponStars = Many<Image>("Star", 5);
        foreach (Image star in collect.skillStatsMenu.weaponStars)
        {
            star.enabled = false;
        }

        Gifts gifts = Add<Gifts>("Gifts");
        // Each gift button is named after its Collect method, so the typed command is, for
        // example, click CollectLogin.
        gifts.login = Click(gifts.CollectLogin);
        gifts.killMonsters = Click(gifts.CollectKillMonsters);
        gifts.useRockPack = Click(gifts.CollectUseRockPack);
        gifts.watchVideo = Click(gifts.CollectWatchVideo);
        gifts.finiDaily = Click(gifts.CollectFinishDailys);
        gifts.requireInternet = Add<Text>("GiftsMessage");
        // These two buttons are only clicked, never referenced by a script.
        Click(gifts.UseGifts);
        Click(gifts.EmptyText);
        Label<GiftsTimerText>().gifts = gifts;
        Label<GiftsKillMonstersText>();
        Label<GiftsUseRockPackText>();

        Click(Add<RockPackRefil>("RockPackRefil").UseRockPack);
        Add<SpinScreenFader>("Background");
    }

    static void Level1()
    {
        // Tagged so the enter command finds it; the trigger receives this Collider.
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider>();
        player.AddComponent<PlayerHealth>();
        player.AddComponent<PlayerShooting>();
        player.AddComponent<ClickToMove>();

        List<Pickup> pickups = new List<Pickup>();
        // One pickup per enum value, named after it, so enter Goo walks into the Goo pickup.
        foreach (Pickup.PickupType type in Enum.GetValues<Pickup.PickupType>())
        {
            GameObject pickup = new GameObject(type.ToString());
            pickup.AddComponent<Collider>();
            pickup.AddComponent<AudioSource>();
            pickups.Add(pickup.AddComponent<Pickup>());
            pickups.Last().pickupType = type;
        }
        ScoreManager scoreManager = Label<ScoreManager>();
        // Done after the loop because the ScoreManager is created after the pickups.
        pickups.ForEach(p => p.scoreManager = scoreManager);
        Label<SpeedButton>();

        Image toyImage = Add<Image>("ToyImage");
        ToySpriteChange toySpriteChange = toyImage.gameObject.AddComponent<ToySpriteChange>();
        toySpriteChange.toyImage = toyImage;
        // Blank placeholders, one for each scene index.
        toySpriteChange.toy2D = new[] { new Sprite { name = "toy0" }, new Sprite { name = "toy1" } };

        Label<ChallengeWinText>();
        Add<GameOverManager>("GameOverManager");
        Click(Add<BackMainMenu>("BackMainMenu").CloseIAPWindow);
    }

    /// <summary>
    /// Every helper makes a new GameObject; names are unique only as far as callers choose them.
    /// </summary>
    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>A script that writes the Text on its own object, named after the script.</summary>
    static T Label<T>() where T : Component, new()
    {
        // The object is named after the script type, such as ScoreManager, and gets its Text
        // before the script.
        return Add<Text>(typeof(T).Name).gameObject.AddComponent<T>();
    }

    static T[] Many<T>(string name, int count) where T : Component, new()
    {
        // Names count from 1: Many<Slider>("RankBar", 5) gives RankBar1 to RankBar5.
        return Enumerable.Range(1, count).Select(i => Add<T>(name + i)).ToArray();
    }

    static Button Click(Action click)
    {
        // For a method group this is the method's own name, such as CollectRank1.
        Button button = Add<Button>(click.Method.Name);
        button.onClick = click;
        return button;
    }
}
