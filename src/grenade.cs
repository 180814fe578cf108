/*
 * Spawns the explosion prefab at the grenade's position and rotation and destroys the grenade.
 * This happens waitTime seconds after Start, or on the first Update after Damage brings hitpoints
 * to zero or below.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class grenade : MonoBehaviour
{
    public float waitTime = 2.0f;
    public float hitpoints = 50f;
    public Transform explosion;
    void Start()
    {
        StartCoroutine(waitanddestroy());
    }

    void Update()
    {
       

        if(hitpoints <= 0f)
        {
            explode();
        }
    }

    void explode()
    {
       Instantiate(explosion, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }

    IEnumerator waitanddestroy()
    {
        // WaitForSeconds counts scaled game time.
        yield return new WaitForSeconds(waitTime);
        explode();
    }

    void Damage (float damage)
    {
        hitpoints -= damage;
    }
}
