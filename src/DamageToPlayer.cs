/*
 * Finds the object tagged Player at start. DamagePlayer deals it 100 damage unless the static
 * playercontroller.PlayerDied flag is set.
 */
using UnityEngine;

public class DamageToPlayer : MonoBehaviour {
	playercontroller Playercontroller;
	// Use this for initialization
	void Start () {
		Playercontroller = GameObject.FindGameObjectWithTag("Player").GetComponent<playercontroller>();
	}

	public void DamagePlayer(){
		if (!playercontroller.PlayerDied)
			Playercontroller.Damage (100);
	}
}
