/// <summary>
/// One gun of GunUpgradeSystem's shop lists: its number, the prices of the three cash upgrades and
/// the gem upgrade, and its stats per upgrade level.
/// </summary>
[System.Serializable]
public class Guns{
    public int MyGunNum;
    public int Upgrade1Amount;
    public int Upgrade2Amount;
    public int Upgrade3Amount;
    public int UpgradeDimondAmount;
    public LevelValues[] MyValues;
}
