using UnityEngine;

/// <summary>
/// Spinning collectible that grants one reward, chosen by pickupType, when the player enters its
/// trigger, then removes itself.
/// </summary>
public class Pickup : MonoBehaviour
{
    public ScoreManager scoreManager;
    GameObject player;             // Reference to the player
    bool used = false;             // Check to see if this item has been used already.

    public enum PickupType
    {
        Goo,
        Health,
        Speed,
        Toy,
        FireBullet,
        rewardTicket
    }
    public PickupType pickupType = PickupType.Toy;

    public float rotateSpeed = 90f;     // How fast the object will rotate.

    void Awake ()
    {
        // Find the player GameObject using its tag and store a reference to it.
        player = GameObject.FindGameObjectWithTag ("Player");
    }

    void Start()
    {

    }

    void Update ()
    {
        // If the object has been used already this should not do anything
        if (used)
            return;

        // This makes the object rotate.
        transform.Rotate (0, rotateSpeed * Time.deltaTime, 0);
    }

    /// <summary>
    /// The used flag and the disabled collider both stop a second grant during the 0.1 s before the
    /// object is destroyed.
    /// </summary>
    void OnTriggerEnter (Collider other)
    {
        // If the object is already used, this should do nothing.
        if (used)
            return;

        // Only if it is the player entering the trigger we are going to do something.
        if (other.gameObject != player)
            return;


        switch (pickupType)
        {
            case PickupType.Goo:
                scoreManager.AddPoints(1);
                break;
            case PickupType.Health:
                // The player is healed by one point.
                other.GetComponentInChildren<PlayerHealth> ().AddHealth (1);
                break;
            case PickupType.Toy:
                GameOverManager.toy = true;
                break;
            case PickupType.FireBullet:
                other.GetComponentInChildren<PlayerShooting> ().AddFireBullet(1);
                break;
            case PickupType.Speed:
                other.GetComponentInChildren<ClickToMove>().AddSpeed(1);
                break;
            case PickupType.rewardTicket:
                // Tickets are written to the saved game state at once, so they are kept even if
                // the level is left.
                GameControl.control.rewardTickets += 1;
                GameControl.control.Save();
                break;
        }

        // The pickup sound is played.
        GetComponent <AudioSource> ().Play ();
        // Disable the collider so the player can't reuse the item.
        GetComponent <Collider> ().enabled = false;
        // Setting used also stops the rotation in Update.
        used = true;
        

         // The pickup sound plays for only 0.1 s before the object and its AudioSource are
         // destroyed.
         Destroy (gameObject, 0.1f);
        
        
    }
}
