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
            // The count and the failure check run only when the dinosaur was still in the active
            // list, so a second trigger on the same root does not count or check twice.
            if (dinoSpawnManager.DinoSpawnList.Contains(other.transform.root.gameObject))
            {
                dinoSpawnManager.DinoSpawnList.Remove(other.transform.root.gameObject);
                dinoSpawnManager.CheckGameIsFailed();
                GameManager.DinoReached++;
            }

            OffScreenIndicator.RemoveIndicator(other.transform.root);
            Destroy(other.transform.root.gameObject);
        }
    }
}
