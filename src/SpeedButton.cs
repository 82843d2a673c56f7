/*
 * Mirrors the saved speed bullet count into the attached Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedButton : MonoBehaviour
{
    private Text text;

    void Start()
    {
        text = GetComponent<Text>();
    }
    void Update()
    {
        text.text = "" + GameControl.control.speedBullets;
    }
}
