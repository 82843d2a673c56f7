/*
 * Shows GameControl's saved goo vial count in the attached Text each frame, and AddPoints adds to
 * that count and saves after every change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

    public static float Points;

    Text text;
    

    void Awake ()
    {
        text = GetComponent <Text> ();
        Points = 0;
    }


    void Update ()
    {
         text.text = "Goo Vials: " + GameControl.control.points;
    }

    public void AddPoints(int amount)
    {
        GameControl.control.points = GameControl.control.points + amount;
        GameControl.control.Save();
    }

    void OnGUI()
    {
    }
}
