/*
 * When an object tagged Player enters its trigger, marks weaponNumber as owned in the player's
 * weaponselector, plays a sound, then destroys itself.
 */
using UnityEngine;

public class TriggerWeapon : MonoBehaviour
{
	public int weaponNumber;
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
			inventory.HaveWeapons[weaponNumber] = true;
			inventory.playSwithSound();
			Destroy(this.gameObject);
		}
	}
}
