/*
 * Raises the saved game's speed bullets by amount without writing the save.
 */
using UnityEngine;

public class ClickToMove : MonoBehaviour {

    public void AddSpeed(int amount)
    {
        GameControl.control.speedBullets += amount;
    }
}
