using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's root (tag "Player"): hit points out of 1000, the shared death and flyer-attack
/// flags, the scene's mode ("Sniper" or "MGMode") and the state the weapons read.
/// </summary>
public class playercontroller : MonoBehaviour {

	/// <summary>
	/// Static, so they outlive the scene; Awake clears them on every level start.
	/// </summary>
	public static bool PlayerDied;
	public static int FlyAttackCount;

	public string Mode = "Sniper";
	public float hitpoints = 1000;
	/// <summary>
	/// The HUD health bar, filled as hitpoints / 1000. Its onValueChanged is where the MG managers
	/// start their trailing bar. Scenes without a health bar leave it empty.
	/// </summary>
	public Slider PlayerHealthSlider;

	[HideInInspector]
	public bool running;
	[HideInInspector]
	public bool canclimb = true;

	void Awake () {
		PlayerDied = false;
		FlyAttackCount = 0;
	}

	/// <summary>
	/// Hit points stop at 0, which marks the player dead.
	/// </summary>
	public void Damage (float damage) {
		hitpoints -= damage;
		if (hitpoints <= 0) {
			hitpoints = 0;
			PlayerDied = true;
		}
		if (PlayerHealthSlider != null) {
			PlayerHealthSlider.value = hitpoints / 1000f;
		}
	}
}
