/*
 * Runs the weekly challenge cycle. StartChallenge stamps the start time only while the score is
 * zero. Once a week has passed from that stamp, Update clears all five reward claims and the
 * score, grants one rock pack and saves. Every frame it also publishes the time left for display.
 */
using UnityEngine;

public class ChallengeTimer : MonoBehaviour {


    public System.TimeSpan weekTimeRemaining;
    long timeRemainingTicks;
    System.TimeSpan waitTime;

    void Awake()
    {
        waitTime = new System.TimeSpan(168, 0, 0);
    }

    void Update () {

        if (GameControl.control.challengeTimer > 0)
        {
            if (System.DateTime.Now.Ticks >= GameControl.control.challengeTimer + waitTime.Ticks)
            {

                // The stamp moves forward by exactly one week rather than to now, so after an
                // absence of several weeks it rolls over one week per frame until it catches up.
                GameControl.control.challengeTimer += waitTime.Ticks;

                GameControl.control.challengeReward1 = false;
                GameControl.control.challengeReward2 = false;
                GameControl.control.challengeReward3 = false;
                GameControl.control.challengeReward4 = false;
                GameControl.control.challengeReward5 = false;
                GameControl.control.challengeScore = 0;
                GameControl.control.rockPack++;

                GameControl.control.Save();
            }
        }

        timeRemainingTicks = (GameControl.control.challengeTimer + waitTime.Ticks) - System.DateTime.Now.Ticks;

        weekTimeRemaining = new System.TimeSpan(timeRemainingTicks);


    }

    public void StartChallenge ()
    {

        if (GameControl.control.challengeScore == 0)
        {

            GameControl.control.challengeTimer = System.DateTime.Now.Ticks;
            GameControl.control.Save();

        }

    }
}
