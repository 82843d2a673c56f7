/*
 * Hands out five one-time challenge rewards, each collectable only while GameControl reports an
 * interstitial ad as loaded. Start sizes the rewards from the current weapon level and shows them
 * in the text labels. Each CollectRankN method then adds its reward to GameControl, sets the
 * matching challengeReward flag, saves, and disables its button. When no ad is loaded, the same
 * methods request new ads and show a message that Update blanks two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeCollect : MonoBehaviour
{
    public Button[] collectRank;
    /// <summary>
    /// Reward amounts for ranks 1 to 5, fixed at Start, so a weapon level change made later does
    /// not resize them until the component starts again.
    /// </summary>
    private int[] rank = new int[5];
    public Text[] text;
    private int textIndex;
    public SkillsStatsMenu skillStatsMenu;
    public Text requireInternet;
    /// <summary>
    /// Seconds since the connection message was last shown; once it reaches 2, Update blanks the
    /// message every frame.
    /// </summary>
    private float internetTimer;

    void Start()
    {
        // With weaponLvl 3 the amounts become 6 rock packs, 3 each of health and both bullet
        // types, 75 goo points, 3 reward tickets, and 1 for rank 5.
        rank[0] = (2 * GameControl.control.weaponLvl);
        rank[1] = (GameControl.control.weaponLvl);
        rank[2] = (25 * GameControl.control.weaponLvl);
        rank[3] = (GameControl.control.weaponLvl);
        rank[4] = (1);

        textIndex = 0;

        // Only the first four amounts are written to labels, pairing text[i] with rank[i].
        while (textIndex < 4)
        {
            text[textIndex].text = "" + rank[textIndex];
            textIndex++;
        }
    }



    void Update()
    {
        if (internetTimer < 2.0f)
        {
            internetTimer += Time.deltaTime;
        }
        else
        {
            requireInternet.text = "";
        }
    }

    /// <summary>
    /// Rank 5 raises the weapon level by one star while it is below 5; at level 5 or above it pays
    /// 250 goo points instead.
    /// </summary>
    public void CollectRank5()
    {
        if (GameControl.control.weaponLvl < 5)
        {
            if (GameControl.control.interstitialLoaded == true)
            {
                requireInternet.text = "";
                // Levelling up also zeroes the challenge score and has the stats menu show the new
                // star.
                GameControl.control.weaponLvl += 1;
                GameControl.control.challengeScore = 0;
                GameControl.control.challengeReward5 = true;
                GameControl.control.Save();
                skillStatsMenu.WeaponNewStar();
                collectRank[4].interactable = false;
                collectRank[5].interactable = false;
            }
            else
            {
                // No ad loaded: look up the Adds component on the object named Main Camera,
                // request a new interstitial and video, show the message and restart its
                // two-second timer.
                Adds adds;
                GameObject addsObject = GameObject.Find("Main Camera");
                adds = addsObject.GetComponent<Adds>();
                adds.NewInterstial();
                adds.NewVideo();
                requireInternet.text = "Require Internet Connection to collect";
                internetTimer = 0;
            }
        }
        else
        {
            if (GameControl.control.interstitialLoaded == true)
            {
                requireInternet.text = "";
                GameControl.control.points = (GameControl.control.points + 250);
                GameControl.control.challengeReward5 = true;
                GameControl.control.Save();
                collectRank[4].interactable = false;
                collectRank[5].interactable = false;
            }
            else
            {
                Adds adds;
                GameObject addsObject = GameObject.Find("Main Camera");
                adds = addsObject.GetComponent<Adds>();
                adds.NewInterstial();
                adds.NewVideo();
                requireInternet.text = "Require Internet Connection to collect";
                internetTimer = 0;
            }
        }
    }
    /// <summary>
    /// Adds rank[3], which equals weaponLvl, as reward tickets.
    /// </summary>
    public void CollectRank4()
    {
        if (GameControl.control.interstitialLoaded == true)
        {
            requireInternet.text = "";
            GameControl.control.rewardTickets = (GameControl.control.rewardTickets + rank[3]);
            GameControl.control.challengeReward4 = true;
            GameControl.control.Save();
            collectRank[3].interactable = false;
        }
        else
        {
            Adds adds;
            GameObject addsObject = GameObject.Find("Main Camera");
            adds = addsObject.GetComponent<Adds>();
            adds.NewInterstial();
            adds.NewVideo();
            requireInternet.text = "Require Internet Connection to collect";
            internetTimer = 0;
        }
    }
    /// <summary>
    /// Adds rank[2], 25 goo points per weapon level.
    /// </summary>
    public void CollectRank3()
    {
        if (GameControl.control.interstitialLoaded == true)
        {
            requireInternet.text = "";
            GameControl.control.points = (GameControl.control.points + rank[2]);
            GameControl.control.challengeReward3 = true;
            GameControl.control.Save();
            collectRank[2].interactable = false;
        }
        else
        {
            Adds adds;
            GameObject addsObject = GameObject.Find("Main Camera");
            adds = addsObject.GetComponent<Adds>();
            adds.NewInterstial();
            adds.NewVideo();
            requireInternet.text = "Require Internet Connection to collect";
            internetTimer = 0;
        }
    }
    /// <summary>
    /// Adds weaponLvl to health, fire bullets and speed bullets alike.
    /// </summary>
    public void CollectRank2()
    {
        if (GameControl.control.interstitialLoaded == true)
        {
            requireInternet.text = "";
            GameControl.control.health = (GameControl.control.health + rank[1]);
            GameControl.control.fireBullets = (GameControl.control.fireBullets + rank[1]);
            GameControl.control.speedBullets = (GameControl.control.speedBullets + rank[1]);
            GameControl.control.challengeReward2 = true;
            GameControl.control.Save();
            collectRank[1].interactable = false;
        }
        else
        {
            Adds adds;
            GameObject addsObject = GameObject.Find("Main Camera");
            adds = addsObject.GetComponent<Adds>();
            adds.NewInterstial();
            adds.NewVideo();
            requireInternet.text = "Require Internet Connection to collect";
            internetTimer = 0;
        }
    }
    /// <summary>
    /// Adds rank[0], two rock packs per weapon level.
    /// </summary>
    public void CollectRank1()
    {
        if (GameControl.control.interstitialLoaded == true)
        {
            requireInternet.text = "";
            GameControl.control.rockPack = (GameControl.control.rockPack + rank[0]);
            GameControl.control.challengeReward1 = true;
            GameControl.control.Save();
            collectRank[0].interactable = false;
        }
        else
        {
            Adds adds;
            GameObject addsObject = GameObject.Find("Main Camera");
            adds = addsObject.GetComponent<Adds>();
            adds.NewInterstial();
            adds.NewVideo();
            requireInternet.text = "Require Internet Connection to collect";
            internetTimer = 0;
        }
    }
}
