/*
 * Removes its object three seconds after Start. On removal it raises a static drop count and asks
 * each manager found at Start to make another drop item.
 */
using UnityEngine;

public class ItemDrop : MonoBehaviour {

    private MGGamePlayManager mGGamePlayManager;
    private MGBossDinoSpawner mGBossDinoSpawner;

    // Use this for initialization
    void Start () {

        mGGamePlayManager = FindObjectOfType<MGGamePlayManager>();
        mGBossDinoSpawner = FindObjectOfType<MGBossDinoSpawner>();

        Destroy(gameObject, 3f);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        // Unity's bool check skips a manager that is missing from the scene or already destroyed.
        if (mGGamePlayManager)
        {
            MGDinoSpawnManager.DropItemCount++;
            mGGamePlayManager.MakeDropItemFnc();
        }

        if (mGBossDinoSpawner)
        {
            MGBossDinoSpawner.DropItemCount++;
            mGBossDinoSpawner.MakeDropItemFnc();
        }
    }
}
