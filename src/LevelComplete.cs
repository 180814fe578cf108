/*
 * Forwards score events to whichever spawn managers the scene holds. Start looks both up once, and
 * each public method passes its event to every manager found, so a scene with both scores twice.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {

    private MGDinoSpawnManager mGDinoSpawnManager;
    private MGBossDinoSpawner mGBossDinoSpawner;
   
	// Use this for initialization
	void Start () {

        // The lookups run only once, so calls made before Start, or managers spawned later, are
        // not reached.
        mGDinoSpawnManager = FindObjectOfType<MGDinoSpawnManager>();
        mGBossDinoSpawner = FindObjectOfType<MGBossDinoSpawner>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void AddScore()
    {
        // Either lookup may be null when the scene lacks that manager, and each check stands on
        // its own.
        if (mGDinoSpawnManager)
        {
            mGDinoSpawnManager.AddKillScore();
        }

        if (mGBossDinoSpawner)
        {
            mGBossDinoSpawner.AddKillScore();
        }
    }

    public void AddHeadShotScore()
    {
        if (mGDinoSpawnManager)
        {
            mGDinoSpawnManager.AddHeadShotScore();
        }

        if (mGBossDinoSpawner)
        {
            mGBossDinoSpawner.AddHeadShotScore();
        }
    }

    public void AddDropItemScore()
    {
        if (mGDinoSpawnManager)
        {
            mGDinoSpawnManager.AddDropItemScore();
        }

        if (mGBossDinoSpawner)
        {
            mGBossDinoSpawner.AddDropItemScore();
        }
    }

    public void AddHealthScore()
    {
        if (mGDinoSpawnManager)
        {
            mGDinoSpawnManager.AddPlayerHealthScore();
        }

        if (mGBossDinoSpawner)
        {
            mGBossDinoSpawner.AddPlayerHealthScore();
        }
    }
}
