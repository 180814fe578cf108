using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ControlFreak2;

/// <summary>
/// The player's inventory: the weapon objects it holds and which of them are owned, the grenades,
/// the reserve ammo of each weapon, the crosshair and the ammo HUD. SwitchWeapon puts the next
/// owned weapon in hand.
/// </summary>
public class weaponselector : MonoBehaviour {

	public GameObject[] Weapons;
	/// <summary>
	/// Indexed like Weapons; pickups set entries to true.
	/// </summary>
	public bool[] HaveWeapons;
	public int currentWeapon;
	public int grenade;
	public float switchTime = 0.5f;

	public GameObject AimImage;
	public Text AmmoText;
	public AudioSource SwitchAudioSource;

	[HideInInspector]
	public float lastGrenade;
	/// <summary>
	/// The magazine of the weapon in hand, written by the weapon every frame.
	/// </summary>
	[HideInInspector]
	public int currentammo;
	[HideInInspector]
	public bool canswitch = true;

	/// <summary>
	/// The reserve of each weapon, as the weapon last reported it plus what was picked up since.
	/// </summary>
	int[] WeaponAmmo;

	void Awake () {
		WeaponAmmo = new int[Weapons.Length];
	}

	void Update () {
		AmmoText.text = currentammo + " / " + WeaponAmmo[currentWeapon];

		if (CF2Input.GetButtonDown("SwitchWeapon") && canswitch) {
			int next = (currentWeapon + 1) % Weapons.Length;
			while (!HaveWeapons[next] && next != currentWeapon) {
				next = (next + 1) % Weapons.Length;
			}
			if (next != currentWeapon) {
				StartCoroutine(switchweapon(next));
			}
		}
	}

	IEnumerator switchweapon (int next) {
		canswitch = false;
		Weapons[currentWeapon].BroadcastMessage("doRetract", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(switchTime);
		Weapons[currentWeapon].SetActive(false);
		currentWeapon = next;
		Weapons[currentWeapon].SetActive(true);
		Weapons[currentWeapon].BroadcastMessage("doNormal", SendMessageOptions.DontRequireReceiver);
		// One frame on, a weapon out for the first time has reported its own reserve; then it gets
		// the whole count, with what was picked up while it was put away.
		yield return null;
		Weapons[currentWeapon].BroadcastMessage("pickAmmo", WeaponAmmo[currentWeapon], SendMessageOptions.DontRequireReceiver);
		canswitch = true;
	}

	public void playSwithSound () {
		SwitchAudioSource.Play();
	}

	/// <summary>
	/// Adds to the weapon's reserve and hands the new count to the weapon. A weapon that is put away
	/// gets it when it is next switched in.
	/// </summary>
	public void PickAmmo (int weapon, int ammo) {
		WeaponAmmo[weapon] += ammo;
		if (weapon == currentWeapon) {
			Weapons[weapon].BroadcastMessage("pickAmmo", WeaponAmmo[weapon], SendMessageOptions.DontRequireReceiver);
		}
	}

	public void showAIM (bool show) {
		AimImage.SetActive(show);
	}

	/// <summary>
	/// A weapon's first report of its reserve, added to what was picked up for it before.
	/// </summary>
	public void InitCurrentWeaponAmmo (int ammo) {
		WeaponAmmo[currentWeapon] += ammo;
	}

	public void UpdateCurrentWeaponAmmo (int ammo) {
		WeaponAmmo[currentWeapon] = ammo;
	}
}
