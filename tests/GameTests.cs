/*
 * Runs the game end to end under xUnit. Each test resets the static state, points the save folder
 * at a new temporary directory and may first write a save as the body of a JSON object. It then
 * starts the scenes and feeds typed commands through Commands.Run, keeping the last screen text.
 * Assertions read the live GameControl, the screen and the JSON file on disk. Times are built from
 * DateTime.Now ticks, so deadlines are checked within ranges or against the ticks the test wrote.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state (GameControl.control, DontDestroy.Instance, PlayerHealth.won,
// GameOverManager.toy), so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program's scenes as the program does, from a new game (or the save it
/// writes first) in a folder of its own, and plays them by the program's typed commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own empty folder.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    string screen;

    public GameTests()
    {
        Application.persistentDataPath = folder;
        // Cleared so that this run's GameControl takes the slot in Awake and reads this test's
        // folder.
        GameControl.control = null;
        DontDestroy.Instance = null;
        PlayerHealth.won = false;
        GameOverManager.toy = false;
    }

    static GameControl Game => GameControl.control;

    string Saved => File.ReadAllText(folder + "/playerInfo.dat");

    /// <summary>
    /// Ticks of the moment that many minutes before now, the form in which the save stores times.
    /// </summary>
    static long Ago(int minutes) => DateTime.Now.AddMinutes(-minutes).Ticks;

    void Start(string save = null)
    {
        if (save != null)
        {
            // The argument is the inside of a JSON object: "challengeScore":1500 becomes
            // {"challengeScore":1500}, and fields it omits keep their defaults.
            File.WriteAllText(folder + "/playerInfo.dat", "{" + save + "}");
        }
        Scenes.Start();
        // Read without a command, so this is the screen after Scenes.Start's single frame.
        screen = Commands.Screen();
    }

    void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            // Only the last command's output is kept.
            screen = Commands.Run(command);
        }
    }

    [Fact]
    public void ChallengeRewardsAreRefusedWithoutAnAdThenGranted()
    {
        Start("\"challengeScore\":1500");
        Assert.Contains("Reward1 \"2\"\nReward2 \"1\"\nReward3 \"25\"\nReward4 \"1\"", screen);

        // The first collect is expected to be refused, and its message to clear within two
        // seconds.
        Run("click CollectRank1");
        Assert.Contains("RequireInternet \"Require Internet Connection to collect\"", screen);
        Assert.Equal(3, Game.rockPack);
        Run("wait 2");
        Assert.Contains("RequireInternet \"\"", screen);

        Run("click CollectRank1", "click CollectRank2", "click CollectRank3", "click CollectRank4", "click CollectRank5");
        // Tuple equality checks all six counters in one assert.
        Assert.Equal((5, 1, 1, 1, 25, 1), (Game.rockPack, Game.health, Game.fireBullets, Game.speedBullets, Game.points, Game.rewardTickets));
        Assert.Contains("\"weaponLvl\":2,\"challengeScore\":0", Saved);
        Assert.Contains("Star2 (shown)", screen);
        Assert.Contains("CollectRank1 [off]", screen);
        Assert.Contains("Rank5Collected [off]", screen);
    }

    [Fact]
    public void ChallengeBarsFillBandByBand()
    {
        Start("\"challengeScore\":450");
        // At 450 the bars read as bands of 300: the first full, the second partway, the third at
        // its minimum.
        Assert.Contains("RankBar1 [300 in 0..300]\nRankBar2 [450 in 300..600]\nRankBar3 [600 in 600..900]", screen);
        Assert.Contains("CollectRank1 [on]\nCollectRank2 [off]", screen);
        Assert.Contains("StartChallenge [on]\nRank5Image (hidden)\nRankImage (shown)\nRank5Text \"\"", screen);
    }

    [Fact]
    public void AtWeaponLevel5TheLastRankGives250Points()
    {
        Start("\"weaponLvl\":5,\"challengeScore\":7500");
        Assert.Contains("StartChallenge [off]\nRank5Image (shown)\nRankImage (hidden)\nRank5Text \"250\"", screen);

        // The second click checks that rank 5 pays only once.
        Run("click CollectRank5", "click CollectRank5");
        Assert.Equal((250, 5, 7500), (Game.points, Game.weaponLvl, Game.challengeScore));
        Assert.Contains("CollectRank5 [off]", screen);
    }

    [Fact]
    public void PlayStartsTheWeeklyChallenge()
    {
        Start();
        Run("click StartChallenge");
        // Ago(1) allows a minute of slack between the click and the check.
        Assert.InRange(Game.challengeTimer, Ago(1), DateTime.Now.Ticks);
        Assert.Contains("ChallengeScoreText \"Score : 0\"", screen);
        Assert.Contains("ChallengeTimerText \"Challenge ends in 6 Days 23 Hours 59 min\"", screen);
    }

    [Fact]
    public void TheWeekResetsOnItsOwnSchedule()
    {
        // Two weeks and a day ago: the start's frame handles one week, the next frame the other.
        long started = Ago(15 * 24 * 60);
        Start("\"challengeScore\":300,\"challengeReward1\":true,\"rockPack\":0,\"challengeTimer\":" + started);
        Assert.Equal((0, false, 1), (Game.challengeScore, Game.challengeReward1, Game.rockPack));

        Run("wait 0");
        Assert.Equal(2, Game.rockPack);
        // The deadline moved by whole weeks from the written start: two times TicksPerDay * 7.
        Assert.Equal(started + 2 * TimeSpan.TicksPerDay * 7, Game.challengeTimer);

        // With a score, Play leaves the deadline alone.
        Game.challengeScore = 10;
        Run("click StartChallenge");
        Assert.Equal(started + 2 * TimeSpan.TicksPerDay * 7, Game.challengeTimer);
    }

    [Fact]
    public void DailyGiftsAreCollected()
    {
        Start();
        Run("click CollectLogin", "click CollectLogin", "click UseGifts");
        Assert.Equal(10, Game.points);
        Assert.Contains("GiftsTimerText \"23 Hours 59 min for next daily rewards\"", screen);

        // Monsters are killed in levels that these scripts don't hold.
        Game.giftsKillMonsters = 30;
        // Three packs are used first, so the rock-pack task reaches 3/3 before it is collected.
        Run("click CollectKillMonsters", "click UseRockPack", "click UseRockPack", "click UseRockPack", "click CollectUseRockPack");
        Assert.Equal((1, 1), (Game.fireBullets, Game.health));
        Assert.Contains("GiftsUseRockPackText \"Use 3/3 Rock Packs\"", screen);

        Run("click CollectWatchVideo");
        // Adds' reward handler sets this flag and saves, so it is checked in the file.
        Assert.Contains("\"watchVideoGiftsButton\":false", Saved);
        Run("click CollectFinishDailys");
        Assert.Equal(1, Game.rewardTickets);
        Assert.Contains("CollectLogin [off]\nCollectKillMonsters [off]\nCollectUseRockPack [off]\nCollectWatchVideo [off]\nCollectFinishDailys [off]", screen);
    }

    [Fact]
    public void DailyGiftsNeedTheirTaskAndAnAd()
    {
        Start();
        Run("click UseGifts", "click CollectWatchVideo");
        Assert.True(Game.unusedGifts);
        Assert.Contains("GiftsMessage \"require internet connection\"", screen);
        Assert.Contains("CollectWatchVideo [on]", screen);

        foreach (string gift in new[] { "CollectKillMonsters", "CollectUseRockPack", "CollectFinishDailys" })
        {
            // EmptyText clears the message first, so each refusal is seen on its own.
            Run("click EmptyText");
            Assert.Contains("GiftsMessage \"\"", screen);
            Run("click " + gift);
            Assert.Contains("GiftsMessage \"You haven't completed this achievement\"", screen);
        }
        Assert.Equal((0, 0, 0), (Game.fireBullets, Game.health, Game.rewardTickets));
    }

    [Fact]
    public void TheDayResetsEveryGift()
    {
        // A day-old timer with used gifts and partial tasks; the start alone must reset them and
        // save.
        Start("\"giftsTimer\":" + Ago(24 * 60) + ",\"unusedGifts\":false,\"loginGiftsButton\":false,\"watchVideoGiftsButton\":false,\"giftsKillMonsters\":12,\"giftsUseRockPack\":2");
        Assert.Contains("CollectLogin [on]", screen);
        Assert.Contains("CollectWatchVideo [on]", screen);
        Assert.Contains("GiftsKillMonstersText \"Kill Monsters: 0/30\"", screen);
        Assert.Equal((true, 0), (Game.unusedGifts, Game.giftsUseRockPack));
        Assert.Contains("\"unusedGifts\":true", Saved);
    }

    [Fact]
    public void ARockPackIsUsed()
    {
        Start();
        Run("click UseRockPack");
        Assert.Equal((2, 1), (Game.rockPack, Game.giftsUseRockPack));
        Assert.InRange(Game.rockPackTimer, Ago(1), DateTime.Now.Ticks);
        Assert.Contains("\"rockPack\":2", Saved);
    }

    [Fact]
    public void RockPacksComeBackEvery15MinutesUpTo3()
    {
        long used = Ago(10);
        Start("\"rockPack\":0,\"rockPackTimer\":" + used);
        Run("click UseRockPack");
        // With no packs left the click changes nothing, timer included.
        Assert.Equal((0, 0, used), (Game.rockPack, Game.giftsUseRockPack, Game.rockPackTimer));

        // 50 minutes ago: one pack a frame, and none past 3.
        Game.rockPack = 1;
        // Puts the timer 50 minutes back: used is 10 minutes ago, plus 40.
        Game.rockPackTimer = used - TimeSpan.TicksPerMinute * 40;
        Run("wait 0");
        Assert.Equal(2, Game.rockPack);
        Run("wait 0", "wait 0");
        Assert.Equal(3, Game.rockPack);
        // The third frame adds nothing at 3; the timer moved twice by 15 minutes, from 50 to 35 to
        // 20 minutes ago.
        Assert.Equal(used - TimeSpan.TicksPerMinute * 10, Game.rockPackTimer);
    }

    [Fact]
    public void PickupsGiveTheirRewards()
    {
        Start();
        Run("load Level1");
        Assert.Contains("Goo turned (0, 1.5, 0)", screen);

        Run("enter Goo");
        Assert.Contains("Goo sound playing", screen);
        Run("enter Health", "enter Speed", "enter FireBullet", "enter rewardTicket", "enter Toy");
        Assert.Contains("\"points\":1,\"rewardTickets\":1", Saved);
        Assert.Equal((1, 1), (Game.speedBullets, Game.fireBullets));
        Assert.Equal(101, GameObject.Find("Player").GetComponent<PlayerHealth>().currentHealth);
        Assert.True(GameOverManager.toy);

        // Seven frames, about 0.12 seconds, after which the collected Goo and Toy are expected
        // gone.
        Run("wait 0.1");
        Assert.DoesNotContain("\nGoo ", screen);
        Assert.DoesNotContain("\nToy ", screen);
    }

    [Fact]
    public void APickupGivesOnceAndOnlyToThePlayer()
    {
        Start();
        Run("load Level1");
        // Sends a non-player collider straight to the pickup, which enter cannot do since it
        // always passes the Player's.
        GameObject.Find("Goo").SendMessage("OnTriggerEnter", GameObject.Find("Health").GetComponent<Collider>());
        Assert.Equal(0, Game.points);

        // Entering twice checks that the pickup pays once.
        Run("enter Goo", "enter Goo");
        Assert.Equal(1, Game.points);
    }

    [Fact]
    public void LevelTextsShowTheSavedCounts()
    {
        Start("\"points\":7,\"speedBullets\":2");
        Run("load Level1");
        Assert.Contains("ScoreManager \"Goo Vials: 7\"\nSpeedButton \"2\"", screen);
    }

    [Fact]
    public void TheWinTextCountsUpToTheChallengeScore()
    {
        Start("\"challengeScore\":300");
        Run("load Level1");
        Assert.Contains("ChallengeWinText \"\"", screen);

        // The extra frame lets GameOverManager's Update mark the win before the text is read.
        Run("enter Toy", "wait 0");
        Assert.Contains("ChallengeWinText \"Score:300\"", screen);

        Game.challengeScore = 600;
        Run("wait 0.2");
        // Parses the number between "Score:" and the closing quote.
        int shown = int.Parse(screen.Split("ChallengeWinText \"Score:")[1].Split('"')[0]);
        // Partway through the count, 0.2 seconds in, the shown score lies strictly between the old
        // and new scores.
        Assert.InRange(shown, 301, 599);

        Run("wait 5");
        Assert.Contains("ChallengeWinText \"Score:600\"", screen);
    }

    [Fact]
    public void BackLoadsTheMainMenu()
    {
        Start();
        Run("load Level1", "click CloseIAPWindow");
        Assert.StartsWith("== MainMenu ==", screen);
        Assert.Contains("\nGifts\n", screen);
    }

    [Fact]
    public void TheMenuBackgroundSpins()
    {
        Start();
        Run("wait 1");
        Assert.Contains("Background turned (0, 0, -37.2)", screen);
    }

    [Fact]
    public void TheLevelShowsItsToy()
    {
        Start();
        Run("load Level1");
        // Expected toy1, the placeholder at Level1's scene index 1.
        Assert.Contains("ToyImage (shown toy1)", screen);
    }

    [Fact]
    public void OneCameraAndOneSavedGameAreKeptAcrossScenes()
    {
        Start();
        GameControl first = Game;
        Run("load Level1", "load MainMenu");
        Assert.Same(first, Game);
        // Assert.Single with a value checks that the line occurs exactly once among the screen's
        // lines.
        Assert.Single(screen.Split('\n'), "GameControl");
        Assert.Single(screen.Split('\n'), "Main Camera");
    }

    [Fact]
    public void ASavedGameIsReadBackByTheNextStart()
    {
        Start();
        Run("click CollectLogin", "click CollectLogin");

        // Clearing the statics makes the second Start a new run that must read the file.
        GameControl.control = null;
        DontDestroy.Instance = null;
        Start();
        // interstitialLoaded is [NonSerialized], so it comes back false whatever it was before.
        Assert.Equal((10, false), (Game.points, Game.interstitialLoaded));
        Assert.Contains("CollectLogin [off]", screen);
    }

    [Fact]
    public void AStartWithNoSaveIsANewGame()
    {
        Start();
        Assert.Equal((1, 3, true, 0, 0L), (Game.weaponLvl, Game.rockPack, Game.unusedGifts, Game.points, Game.challengeTimer));
        Assert.True(Game.loginGiftsButton && Game.killMonstersGiftsButton && Game.useRockPackGiftsButton && Game.watchVideoGiftsButton && Game.finishedGiftsButton);
    }

    [Fact]
    public void CommandsThatCannotBeDoneSaySo()
    {
        Start();
        Run("click CollectRank1");
        // At a fresh start the rank buttons are off, so the click reaches no handler.
        Assert.StartsWith("CollectRank1 is not interactable\n", screen);
        Assert.Equal(3, Game.rockPack);

        Run("click Nothing");
        Assert.StartsWith("There is no button Nothing\n", screen);
        Run("enter Goo");
        Assert.StartsWith("There is no Goo for a player to walk into\n", screen);
        Run("load Level9");
        Assert.StartsWith("There is no scene Level9\n", screen);
        Run("jump");
        // The error text comes first, then the screen.
        Assert.StartsWith("Unknown command jump", screen);
    }
}
