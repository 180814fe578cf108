/*
 * When an object tagged Player enters its trigger, adds ammo for weaponNumber to the player's
 * weaponselector, plays a sound, then destroys itself.
 */
using UnityEngine;

public class TriggerClip : MonoBehaviour
{
	public int weaponNumber;
	public int ammo;
	weaponselector inventory;
	public GameObject player;
	void Start()
	{
		if (player == null)
		{
			player = GameObject.Find("playerController");
		}
		inventory = player.GetComponent<weaponselector>();
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			inventory.PickAmmo(weaponNumber, ammo);
			inventory.playSwithSound();
			Destroy(this.gameObject);
		}
	}
}
