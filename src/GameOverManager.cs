using UnityEngine;

public class GameOverManager : MonoBehaviour {

    // Set by the toy pickup; finding the level's toy wins the level.
    public static bool toy;

    void Update()
    {
        if (toy)
        {
            PlayerHealth.won = true;
        }
    }
}
