using UnityEngine;

/// <summary>
/// Serializable so each level's wave list can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class LevelWavesDetails
{

    public string LevelName;

    public Waves[] LevelWaves;

}
