/*
 * When a collider tagged Player enters this trigger, adds one grenade to the player's
 * weaponselector, plays its switch sound and removes the pickup.
 */
using UnityEngine;

public class grenadepickup : MonoBehaviour
{
    private weaponselector inventory;
    public GameObject player;
    void Start()
    {
        if (player == null)
        {
            // A player assigned in the Inspector skips this lookup by name.
            player = GameObject.Find("playerController");
        }

        inventory = player.GetComponent<weaponselector>();
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            inventory.grenade++;
            inventory.playSwithSound();
            Destroy(this.gameObject);
        }
    }
}
