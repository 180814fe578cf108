/*
 * Holds data only: a component naming a reward kind and its count, and a per-level stats record.
 */
using UnityEngine;

public class ItemType : MonoBehaviour
{
    public enum MyType { Cash = 0, Gems = 1 };
    public MyType RewardType;
    public int GiveThisCount;
}
/// <summary>
/// Lets Unity save and edit these fields inside components that hold this class.
/// </summary>
[System.Serializable]
public class LevelValues{
    public string LevelName;
    public int DamageValue;
    public int ClipSizeValue;
    public int AccuracyValue;
    public int ZoomValue;
    public int ZoomFakeValue;
}
