/*
 * Shows the toy sprite whose array index equals the loaded scene's build index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToySpriteChange : MonoBehaviour
{
	public Sprite[] toy2D;

    public Image toyImage;

    void Start()
    {
        toyImage.sprite = toy2D[Application.loadedLevel];
    }
}
