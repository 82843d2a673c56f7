/*
 * Reloads the MainMenu scene when this handler is invoked.
 */
using UnityEngine;

public class BackMainMenu : MonoBehaviour {


    public void CloseIAPWindow()
    {
        Application.LoadLevel("MainMenu");
    }

}
