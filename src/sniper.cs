using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ControlFreak2;

/// <summary>
/// Bolt-action rifle: one shot per Fire1 press through the camera's raycastfire, with the magazine
/// and damage that the gun shop saved, and in sniper mode the scope shown while Aim is held.
/// </summary>
public class sniper : MonoBehaviour {

	public Slider ZoomSlider;
	public raycastfire Raycastfire;
	public Transform player;

	public float fireRate = 1f;
	public float reloadTime = 2f;
	public int ammo = 50;
	public int currentammo;

	int clipSize;
	float nextFire;
	bool isreloading;
	bool aiming;
	bool retracted;

	AudioSource myAudioSource;
	playercontroller playercontrol;
	weaponselector inventory;

	void Start () {
		myAudioSource = GetComponent<AudioSource>();
		playercontrol = player.GetComponent<playercontroller>();
		inventory = player.GetComponent<weaponselector>();
		if (playercontrol.Mode == "Sniper") {
			clipSize = PlayerPrefs.GetInt("ClipSize");
			Raycastfire.damage = PlayerPrefs.GetInt("Damage");
		} else {
			clipSize = PlayerPrefs.GetInt("MGClipSize");
			Raycastfire.damage = PlayerPrefs.GetInt("MGDamage");
		}
		currentammo = clipSize;
		inventory.InitCurrentWeaponAmmo(ammo);
	}

	void Update () {
		inventory.currentammo = currentammo;

		// The scope and the infrared button follow the Aim button; the crosshair hides meanwhile.
		if ((CF2Input.GetButton("Aim") && !retracted) != aiming) {
			Aim(!aiming);
		}

		if (currentammo <= 0 && ammo > 0 && !isreloading) {
			StartCoroutine(reload());
		}

		if (Trigger() && currentammo > 0 && !isreloading && Time.time >= nextFire) {
			nextFire = Time.time + fireRate;
			Raycastfire.fire();
			myAudioSource.Play();
			currentammo--;
		}
	}

	void Aim (bool on) {
		aiming = on;
		inventory.showAIM(!aiming);
		if (playercontrol.Mode == "Sniper") {
			GameManager.myinstance.ZoomImageFnc(aiming);
			GameManager.myinstance.InfaradButtonOnOffFnc(aiming);
		}
	}

	/// <summary>
	/// Being put away closes the scope as releasing Aim does; it opens again once back in hand.
	/// </summary>
	void doRetract () {
		retracted = true;
	}

	void doNormal () {
		retracted = false;
	}

	/// <summary>
	/// One shot per press of Fire1.
	/// </summary>
	protected virtual bool Trigger () {
		return CF2Input.GetButtonDown("Fire1");
	}

	/// <summary>
	/// Refills the magazine from the reserve, as far as the reserve goes.
	/// </summary>
	IEnumerator reload () {
		isreloading = true;
		inventory.canswitch = false;
		yield return new WaitForSeconds(reloadTime);
		currentammo = Mathf.Min(clipSize, ammo);
		ammo -= currentammo;
		inventory.UpdateCurrentWeaponAmmo(ammo);
		inventory.canswitch = true;
		isreloading = false;
	}

	/// <summary>
	/// Replaces the reserve with the inventory's count.
	/// </summary>
	void pickAmmo (int inventoryAmmo) {
		ammo = inventoryAmmo;
	}
}
