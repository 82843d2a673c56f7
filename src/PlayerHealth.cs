using UnityEngine;

public class PlayerHealth : MonoBehaviour {

    // Set by GameOverManager once the level is won; ChallengeWinText waits on it.
    public static bool won;

    public int currentHealth = 100;

    public void AddHealth(int amount)
    {
        currentHealth += amount;
    }
}
