using UnityEngine;
using UnityEngine.UI;

public class SkillsStatsMenu : MonoBehaviour {

    // One star for each weapon level, 1 to 5.
    public Image[] weaponStars;

    public void WeaponNewStar()
    {
        weaponStars[GameControl.control.weaponLvl - 1].enabled = true;
    }
}
