using UnityEngine;
using UnityEngine.UI;

public class GiftsKillMonstersText : MonoBehaviour {

    Text text;

	// Use this for initialization
	void Start () {

        text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {

        // The "/30" must match the threshold in Gifts.CollectKillMonsters.
        text.text = "Kill Monsters: " + GameControl.control.giftsKillMonsters + "/30";
	}
}
