/*
 * Keeps the first instance's object alive across scene loads and destroys any later copy, so later
 * scenes reuse the first.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

    public static DontDestroy Instance;

    void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }

    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
