using UnityEngine;
using System;
using System.IO;

/// <summary>
/// The saved game, read and written by every screen through GameControl.control. The first copy is
/// kept across scene loads and reads playerInfo.dat back; with no file a new game starts.
/// </summary>
public class GameControl : MonoBehaviour {

    public static GameControl control;

    public int weaponLvl = 1;
    public int challengeScore;
    public bool challengeReward1;
    public bool challengeReward2;
    public bool challengeReward3;
    public bool challengeReward4;
    public bool challengeReward5;
    // Times are DateTime ticks; 0 means not started.
    public long challengeTimer;

    public int points;
    public int rewardTickets;
    public int health;
    public int fireBullets;
    public int speedBullets;

    // A new game starts with RockPackRefil's full stock of 3.
    public int rockPack = 3;
    public long rockPackTimer;

    public long giftsTimer;
    public bool unusedGifts = true;
    public bool loginGiftsButton = true;
    public bool killMonstersGiftsButton = true;
    public bool useRockPackGiftsButton = true;
    public bool watchVideoGiftsButton = true;
    public bool finishedGiftsButton = true;
    public int giftsKillMonsters;
    public int giftsUseRockPack;

    // Set by Adds once an interstitial has loaded in this run; never saved.
    [NonSerialized]
    public bool interstitialLoaded;

    void Awake()
    {
        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
            if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
            {
                JsonUtility.FromJsonOverwrite(File.ReadAllText(Application.persistentDataPath + "/playerInfo.dat"), this);
            }
        }
        else if (control != this)
        {
            Destroy(gameObject);
        }
    }

    public void Save()
    {
        File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(this));
    }
}
