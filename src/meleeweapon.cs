using UnityEngine;

/// <summary>
/// On crossbow's melee weapon: crossbow's "melee" message swings it as a short-range hit of the
/// camera's raycastfire.
/// </summary>
public class meleeweapon : MonoBehaviour {

	public raycastfire Raycastfire;

	void melee () {
		Raycastfire.fireMelee();
	}
}
