using UnityEngine;
using ControlFreak2;

/// <summary>
/// Automatic gun: shoots while Fire1 is held, one shot per fireRate seconds, through the camera's
/// raycastfire, with the magazine and damage that the gun shop saved, and in sniper mode the scope
/// shown while Aim is held. It is also the machine gun of the MG scenes.
/// </summary>
public class genericShooter : sniper {

	public genericShooter () {
		fireRate = 0.1f;
		ammo = 1000;
	}

	protected override bool Trigger () {
		return CF2Input.GetButton("Fire1");
	}
}
