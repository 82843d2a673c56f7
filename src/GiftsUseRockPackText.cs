using UnityEngine;
using UnityEngine.UI;

public class GiftsUseRockPackText : MonoBehaviour {

    Text text;

	// Use this for initialization
	void Start () {

        text = GetComponent<Text>();
	
	}
	
	// Update is called once per frame
	void Update () {

        // The "/3" must match the threshold in Gifts.CollectUseRockPack.
        text.text = "Use " + GameControl.control.giftsUseRockPack + "/3 Rock Packs";
	}
}
