using UnityEngine;

public class SpinScreenFader : MonoBehaviour
{
    public float rotationsPerSecond = 0.1f;

    void Update()
    {
        // For background in main menu and splash screen.
        Vector3 spin = transform.localEulerAngles;
        // For example, 0.1 rotations/s × 360 gives 36° per second in the negative z direction,
        // scaled by frame time.
        spin.z -= rotationsPerSecond * 360 * Time.deltaTime;
        transform.localEulerAngles = spin;
    }
}
