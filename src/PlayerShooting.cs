/*
 * Raises the saved game's fire bullets by amount without writing the save.
 */
using UnityEngine;

public class PlayerShooting : MonoBehaviour {

    public void AddFireBullet(int amount)
    {
        GameControl.control.fireBullets += amount;
    }
}
