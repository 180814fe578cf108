using System.Collections.Generic;
using UnityEngine;
using Greyman;

public class DinoReachedDestination : MonoBehaviour
{
    OffScreenIndicator OffScreenIndicator;
    DinoSpawnManager dinoSpawnManager;
    
    void Start()
    {
        // Looks up objects by exact name once at start; renaming either scene object makes
        // GetComponent fail here.
        OffScreenIndicator = GameObject.Find("IndicatorCanvas").GetComponent<OffScreenIndicator>();
        dinoSpawnManager = GameObject.Find("Manager").GetComponent<DinoSpawnManager>();
    }


    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged DinoE count; the root object is treated as the dinosaur, so child
        // colliders still resolve to one entity.
        if (other.gameObject.tag == "DinoE")
        {
            // The failure check runs only when the dinosaur was still in the active list, so a
            // second trigger on the same root does not check twice.
            if (dinoSpawnManager.DinoSpawnList.Contains(other.transform.root.gameObject))
            {
                dinoSpawnManager.DinoSpawnList.Remove(other.transform.root.gameObject);
                dinoSpawnManager.CheckGameIsFailed();
            }

            OffScreenIndicator.RemoveIndicator(other.transform.root);
            // Counted on every tagged entry, even when the root was not in the list.
            GameManager.DinoReached++;
            Destroy(other.transform.root.gameObject);
        }
    }
}
