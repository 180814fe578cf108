using UnityEngine;

/// <summary>
/// Sits on each hit collider of an animal and hands the hits it takes to the animal's script at
/// the root.
/// </summary>
public class ApplyDemage : MonoBehaviour {

	/// <summary>
	/// The part of the body: 1 head, 2 body, 3 leg, 4 tail, 5 lung.
	/// </summary>
	public int Shoottype;

	playercontroller Playercontroller;

	void Start () {
		Playercontroller = FindObjectOfType<playercontroller>();
	}

	/// <summary>
	/// The shot type goes first, so the root knows which part was hit when the damage kills it.
	/// Only the hunting animals take LastShotType. In sniper mode the shot is also named on screen.
	/// </summary>
	public void ApplyDemageToParent (float damage) {
		transform.root.SendMessage("LastShotType", Shoottype, SendMessageOptions.DontRequireReceiver);
		transform.root.SendMessage("Damage", damage);
		if (Playercontroller.Mode == "Sniper") {
			GameManager.myinstance.ShotTextAnimationPlay(Shoottype);
		}
	}
}
