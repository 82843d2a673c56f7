/*
 * While today's gifts are spent, shows the hours and minutes until the next daily reset, read from
 * the linked Gifts; days are never shown because the cycle is under a day. Otherwise the text is
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftsTimerText : MonoBehaviour {

    public Gifts gifts;

    Text text;


	void Awake () {

        text = GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {

        if (GameControl.control.unusedGifts == false)
        {
            text.text = gifts.dailytimeRemaining.Hours + " Hours " + gifts.dailytimeRemaining.Minutes + " min for next daily rewards";
        }
        else
        {
            text.text = string.Empty;
        }
		
	}
}
