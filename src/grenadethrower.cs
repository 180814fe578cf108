using UnityEngine;

/// <summary>
/// On crossbow's grenade thrower: crossbow's "throwstuff" message throws one of the inventory's
/// grenades, whose grenade script then explodes it.
/// </summary>
public class grenadethrower : MonoBehaviour {

	public Transform grenadeprefab;
	public Transform throwpoint;
	public float throwspeed = 15f;
	public Transform player;

	void throwstuff () {
		Transform thrown = Instantiate(grenadeprefab, throwpoint.position, throwpoint.rotation);
		thrown.GetComponent<Rigidbody>().velocity = throwpoint.forward * throwspeed;
		player.GetComponent<weaponselector>().grenade--;
	}
}
