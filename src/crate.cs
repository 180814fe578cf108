/*
 * Destructible crate. Damage lowers hitpoints. Once they reach zero or below, the next Update
 * spawns spawnobject in the crate's place, pushes every rigidbody within radius and destroys the
 * crate.
 */
using UnityEngine;

public class crate : MonoBehaviour {
	public float hitpoints = 100;
	public Transform spawnobject;
	public float radius = 3.0f; 
	public float power = 100.0f; 
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		if (hitpoints <= 0) {
			Instantiate (spawnobject, transform.position, transform.rotation);
			Vector3 explosionPos = transform.position; 
			Collider[] colliders = Physics.OverlapSphere(explosionPos, radius); 
			foreach (Collider hit in colliders) { 
				if (hit.GetComponent<Rigidbody>() != null) { 
					// The upward modifier of 3 lifts hit bodies as well as pushing them outward.
					hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0F); 
				} 
			}
			Destroy (gameObject);
		}
	}
	void Damage(float damage){
		hitpoints -= damage;
	}
}
