/*
 * Each frame, shows the linked ChallengeTimer's remaining time as days, hours and minutes, with
 * seconds dropped.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeTimerText : MonoBehaviour {

    public ChallengeTimer challengeTimer;

    Text text;


    void Awake()
    {
        text = GetComponent<Text>();
    }

	void Update () {

        text.text = "Challenge ends in " + challengeTimer.weekTimeRemaining.Days + " Days " 
                + challengeTimer.weekTimeRemaining.Hours + " Hours " 
                + challengeTimer.weekTimeRemaining.Minutes + " min";
    }
}
