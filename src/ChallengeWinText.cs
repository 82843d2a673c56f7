using UnityEngine;
using UnityEngine.UI;

public class ChallengeWinText : MonoBehaviour {


    Text text;

    float score;
    int displayedScore;

    void Start()
    {
        score = GameControl.control.challengeScore;

        text = GetComponent<Text>();
    }

    void Update()
    {
        if (PlayerHealth.won)
        {
            // Runs only after a win. It counts up from the score recorded at scene start toward
            // the new challenge score, rounded to the nearest point so that it ends on that score.
            score = Mathf.Lerp(score, GameControl.control.challengeScore, Time.deltaTime * 3);

            displayedScore = Mathf.RoundToInt(score);

            text.text = "Score:" + displayedScore;
        }
    }
}
