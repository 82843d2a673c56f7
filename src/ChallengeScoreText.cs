using UnityEngine;
using UnityEngine.UI;

public class ChallengeScoreText : MonoBehaviour {

    Text text;

	// Use this for initialization
	void Start () {

        // Needs a Text component on this same GameObject.
        text = GetComponent<Text>();
		
	}
	
	// Update is called once per frame
	void Update () {

        // Rewritten every frame so it follows score changes made elsewhere.
        text.text = "Score : " + GameControl.control.challengeScore;
	}
}
