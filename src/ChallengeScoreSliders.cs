/*
 * Drives five chained rank progress bars from the shared challenge score, and enables the collect
 * button of each rank whose bar is full and whose reward is not yet claimed. Awake seeds the
 * per-bar animation state and picks the rank-five artwork from the weapon level. Start sizes each
 * bar's range from that level. Update eases the bars toward the score and re-checks every button
 * each frame, and it disables the play button once the last bar is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeScoreSliders : MonoBehaviour {

    public Slider[] rankSlider;

    public Button collectRank01;
    public Button collectRank02;
    public Button collectRank03;
    public Button collectRank04;
    public Button collectRank05;
    public Button play;

    public Image rank5Image;
    public Image rankImage;
    public Text rank5Text;

    /// <summary>
    /// Each bar's value from the previous frame, used as the start point of that frame's
    /// interpolation.
    /// </summary>
    float lastScore0;
    float lastScore1;
    float lastScore2;
    float lastScore3;
    float lastScore4;

    void Awake() {
        
        // Seeding with the current score makes the bars open at it instead of sweeping up from
        // zero.
        lastScore0 = GameControl.control.challengeScore;
        lastScore1 = GameControl.control.challengeScore;
        lastScore2 = GameControl.control.challengeScore;
        lastScore3 = GameControl.control.challengeScore;
        lastScore4 = GameControl.control.challengeScore;

        if (GameControl.control.weaponLvl == 5) {
            rank5Image.enabled = true;
            rankImage.enabled = false;
            rank5Text.text = "250";
        } else {
            rank5Image.enabled = false;
            rankImage.enabled = true;
            rank5Text.text = string.Empty;
        }

    }

	// Use this for initialization
	void Start () {

        // Each bar spans 300 points times the weapon level, and each bar starts where the previous
        // one ends. At level 2 they cover 0–600, 600–1200, 1200–1800, 1800–2400 and 2400–3000, so
        // a score of 1000 leaves the first bar full, the second partly filled and the rest at
        // their minimum. A weapon level of 0 makes every range 0 to 0.
        rankSlider[0].minValue = 0;
        rankSlider[0].maxValue = (300 * GameControl.control.weaponLvl);

        rankSlider[1].minValue = (300 * GameControl.control.weaponLvl);
        rankSlider[1].maxValue = (600 * GameControl.control.weaponLvl);

        rankSlider[2].minValue = (600 * GameControl.control.weaponLvl);
        rankSlider[2].maxValue = (900 * GameControl.control.weaponLvl);

        rankSlider[3].minValue = (900 * GameControl.control.weaponLvl);
        rankSlider[3].maxValue = (1200 * GameControl.control.weaponLvl);

        rankSlider[4].minValue = (1200 * GameControl.control.weaponLvl);
        rankSlider[4].maxValue = (1500 * GameControl.control.weaponLvl);

    }
	
	// Update is called once per frame
	void Update () {

        if (Application.loadedLevel == 0) {

            // Each frame moves every bar by Time.deltaTime * 2 of the remaining gap, about 0.033
            // at 60 frames per second, so the fill eases toward the score. The slider clamps the
            // result into its own range.
            rankSlider[0].value = Mathf.Lerp(lastScore0, GameControl.control.challengeScore, Time.deltaTime * 2);
            rankSlider[1].value = Mathf.Lerp(lastScore1, GameControl.control.challengeScore, Time.deltaTime * 2);
            rankSlider[2].value = Mathf.Lerp(lastScore2, GameControl.control.challengeScore, Time.deltaTime * 2);
            rankSlider[3].value = Mathf.Lerp(lastScore3, GameControl.control.challengeScore, Time.deltaTime * 2);
            rankSlider[4].value = Mathf.Lerp(lastScore4, GameControl.control.challengeScore, Time.deltaTime * 2);

            lastScore0 = rankSlider[0].value;
            lastScore1 = rankSlider[1].value;
            lastScore2 = rankSlider[2].value;
            lastScore3 = rankSlider[3].value;
            lastScore4 = rankSlider[4].value;

        }

        // A bar reads exactly full when the eased value passes its maximum and the slider clamps
        // it there. A claimed reward keeps the button off even when the bar is full.
        if (rankSlider[0].value == rankSlider[0].maxValue && GameControl.control.challengeReward1 == false) {

            CollectableRank1();

        } else {collectRank01.interactable = false;}

        if (rankSlider[1].value == rankSlider[1].maxValue && GameControl.control.challengeReward2 == false) {

            CollectableRank2();

        } else { collectRank02.interactable = false; }

        if (rankSlider[2].value == rankSlider[2].maxValue && GameControl.control.challengeReward3 == false) {

            CollectableRank3();

        } else { collectRank03.interactable = false; }

        if (rankSlider[3].value == rankSlider[3].maxValue && GameControl.control.challengeReward4 == false) {

            CollectableRank4();

        } else { collectRank04.interactable = false; }

        if (rankSlider[4].value == rankSlider[4].maxValue && GameControl.control.challengeReward5 == false) {

            CollectableRank5();

        } else { collectRank05.interactable = false; }

        if (rankSlider[4].value == rankSlider[4].maxValue) {
            play.interactable = false;
        } else {
            play.interactable = true;
        }

    }

    void CollectableRank1() {

        collectRank01.interactable = true;
            
    }

    void CollectableRank2() {

        collectRank02.interactable = true;

    }

    void CollectableRank3() {

        collectRank03.interactable = true;

    }

    void CollectableRank4() {

        collectRank04.interactable = true;

    }

    void CollectableRank5() {

        collectRank05.interactable = true;

    }
}
