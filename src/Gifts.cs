/*
 * Runs the daily rewards panel, whose five buttons mirror saved flags. Each collect handler checks
 * its goal, grants a reward, clears its flag and saves. UseGifts starts the daily clock. Once the
 * period has passed, Update re-enables every button, zeroes the kill and rock-pack counters, marks
 * gifts unused and saves. The finish button pays out only after the other four are off. The
 * remaining time is exposed for GiftsTimerText.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gifts : MonoBehaviour {

    Text text;

    long timeRemainingTicks;
    System.TimeSpan waitTime;

    public Text requireInternet;

    public Button login;
    public Button killMonsters;
    public Button useRockPack;
    public Button watchVideo;
    public Button finiDaily;

    public System.TimeSpan dailytimeRemaining;


    void Awake()
    {
        //login
        if (GameControl.control.loginGiftsButton == true)
        {
            login.interactable = true;
        }
        else
        {
            login.interactable = false;
        }

        //kill
        if (GameControl.control.killMonstersGiftsButton == true)
        {
            killMonsters.interactable = true;
        }
        else
        {
            killMonsters.interactable = false;
        }

        //useRockPack
        if (GameControl.control.useRockPackGiftsButton == true)
        {
            useRockPack.interactable = true;
        }
        else
        {
            useRockPack.interactable = false;
        }

        //watchVideo
        if (GameControl.control.watchVideoGiftsButton == true)
        {
            watchVideo.interactable = true;
        }
        else
        {
            watchVideo.interactable = false;
        }

        //finish
        if (GameControl.control.finishedGiftsButton == true)
        {
            finiDaily.interactable = true;
        }
        else
        {
            finiDaily.interactable = false;
        }

        // One second short of 24 hours, the length of the daily cycle.
        waitTime = new System.TimeSpan(23, 59, 59);
    }

    public void UseGifts()
    {
        // The stamp is written only while unusedGifts is true and an interstitial is loaded.
        // Because that call clears the flag, later calls change nothing until Update sets it
        // again.
        if (GameControl.control.unusedGifts && GameControl.control.interstitialLoaded)
        {
            GameControl.control.unusedGifts = false;
            GameControl.control.giftsTimer = System.DateTime.Now.Ticks;
            GameControl.control.Save();
        }
    }

    void Update()
    {
        // A zero timer means no cycle has been started, so nothing resets.
        if (GameControl.control.giftsTimer > 0)
        {
            if (System.DateTime.Now.Ticks >= GameControl.control.giftsTimer + waitTime.Ticks)
            {
                login.interactable = true;
                killMonsters.interactable = true;
                useRockPack.interactable = true;
                watchVideo.interactable = true;
                finiDaily.interactable = true;

                GameControl.control.loginGiftsButton = true;
                GameControl.control.killMonstersGiftsButton = true;
                GameControl.control.useRockPackGiftsButton = true;
                GameControl.control.finishedGiftsButton = true;
                GameControl.control.watchVideoGiftsButton = true;

                GameControl.control.giftsKillMonsters = 0;
                GameControl.control.giftsUseRockPack = 0;
                GameControl.control.unusedGifts = true;

                // Advancing by one period instead of setting the timer to now keeps the original
                // schedule, and after a long absence it catches up one period per frame.
                GameControl.control.giftsTimer += waitTime.Ticks;

                GameControl.control.Save();
            }
        }

        timeRemainingTicks = (GameControl.control.giftsTimer + waitTime.Ticks) - System.DateTime.Now.Ticks;

        dailytimeRemaining = new System.TimeSpan(timeRemainingTicks);

        // No handler here clears the watch-video flag. When it is cleared elsewhere, this turns
        // the still-enabled button off on the next frame.
        if(watchVideo.interactable && GameControl.control.watchVideoGiftsButton==false)
        {
            watchVideo.interactable = false;
        }
    }

    public void EmptyText()
    {
        requireInternet.text = string.Empty;
    }

    public void CollectLogin()    {
        // The login reward needs a loaded interstitial. Otherwise it asks the Adds component on
        // the object named Main Camera to load a new interstitial and video, so that a later tap
        // can succeed.
        if (GameControl.control.interstitialLoaded)
        {
            GameControl.control.loginGiftsButton = false;
            GameControl.control.points = GameControl.control.points + 10;
            GameControl.control.Save();
            login.interactable = false;
            requireInternet.text = string.Empty;
        }
        else
        {
            Adds adds;
            GameObject addsObject = GameObject.Find("Main Camera");
            adds = addsObject.GetComponent<Adds>();
            adds.NewInterstial();
            adds.NewVideo();
            requireInternet.text = "require internet connection";
        }
    }

    public void CollectKillMonsters()    {
        // These thresholds match the progress texts: 30 kills earn one fire bullet here, and 3
        // rock packs below earn one health.
        if (GameControl.control.giftsKillMonsters >= 30)
        {
            GameControl.control.killMonstersGiftsButton = false;
            GameControl.control.fireBullets ++;
            GameControl.control.Save();
            killMonsters.interactable = false;
            requireInternet.text = string.Empty;
        }
        else
        {
            requireInternet.text = "You haven't completed this achievement";
        }
    }

    public void CollectUseRockPack()    {
        if (GameControl.control.giftsUseRockPack >= 3)
        {
            GameControl.control.useRockPackGiftsButton = false;
            GameControl.control.health++;
            GameControl.control.Save();
            useRockPack.interactable = false;
            requireInternet.text = string.Empty;
        }
        else
        {
            requireInternet.text = "You haven't completed this achievement";
        }
    }

    /// <summary>
    /// This only starts the video. It grants nothing itself and leaves the watch-video flag set.
    /// </summary>
    public void CollectWatchVideo()    {
        if (GameControl.control.interstitialLoaded)
        {
            Adds adds;      
            GameObject addsObject = GameObject.Find("Main Camera");     
            adds = addsObject.GetComponent<Adds>();      
            adds.ShowVideo();
            requireInternet.text = string.Empty;
        }
        else
        {
            requireInternet.text = "require internet connection";
        }
    }

    public void CollectFinishDailys()    {
        // The check reads the buttons' current state, so it passes only once the four others are
        // claimed or otherwise disabled. The second check shows the hint in the opposite case, and
        // the two can never both match.
        if (login.interactable == false && killMonsters.interactable == false && useRockPack.interactable == false && watchVideo.interactable == false)
        {
            GameControl.control.finishedGiftsButton = false;
            GameControl.control.rewardTickets++;
            GameControl.control.Save();
            finiDaily.interactable = false;
            requireInternet.text = string.Empty;
        }            

        if (login.interactable == true || killMonsters.interactable == true || useRockPack.interactable == true || watchVideo.interactable == true)
        {
            requireInternet.text = "You haven't completed this achievement";
        }
    }
}
