/*
 * Exercises props and weapons in the hunt scene: pickups, crossbow aim, fire and reload, grenades,
 * crates and melee, blood effects, the light and a predator's bite. Hunt wipes prefs, writes the
 * level and gun stats the shop would save, and seeds Random from the level so spawns repeat. It
 * then starts scene 2 keeping those prefs and returns the player's weapon selector. Crossbow must
 * run after Hunt: it switches to the second weapon and returns that weapon's script. NoException
 * fails on any "Exception" text in the game log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PropsTests
{
    /// <summary>Opens the hunt at a level, with the gun's prefs as the shop saves them.</summary>
    static weaponselector Hunt(int level, int damage = 50)
    {
        // Clearing first keeps an earlier test's prefs from leaking in, so the values below are
        // the only ones present.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Damage", damage);
        PlayerPrefs.SetInt("ClipSize", 5);
        // Seeding with the level makes random placement repeat between runs of the same level.
        Random.InitState(level);
        // The second argument keeps the prefs just written.
        Game.Start(2, true);
        return Game.Find<weaponselector>("playerController");
    }

    /// <summary>Takes the pickups at the player's feet and puts the crossbow in hand.</summary>
    static crossbow Crossbow()
    {
        // The 1.5-second wait gives the weapon switch time to finish before the crossbow object is
        // looked up.
        Game.Run("wait 0.1", "press SwitchWeapon", "wait 0.1", "release SwitchWeapon", "wait 1.5");
        return Game.Find<crossbow>("playerController/CameraHolder/FPCamera/arms@crossbow");
    }

    /// <summary>The grenade prefab that the crossbow's thrower throws: a body with a collider.</summary>
    static Transform Grenade(weaponselector inventory)
    {
        // Weapons[1] is the crossbow slot; tests use its grenade thrower's prefab as a plain
        // physics body.
        return inventory.Weapons[1].GetComponent<crossbow>().grenadethrower.GetComponent<grenadethrower>().grenadeprefab;
    }

    static string Ammo() { return Game.Find<Text>("Canvas/MainPanel/AmmoText").text; }
    static void NoException() { Assert.DoesNotContain("Exception", Game.Log.ToString()); }

    [Fact]
    public void PickupsAtThePlayersFeetAreTaken()
    {
        weaponselector inventory = Hunt(1);
        Game.Run("wait 0.1");
        // Pickups placed at the player's start are taken within 0.1 s, so none of them remain.
        Assert.Null(Host.Find("CrossbowPickup"));
        Assert.Null(Host.Find("AmmoPickup"));
        Assert.Null(Host.Find("GrenadePickup"));
        // Slot 1 is now held, one grenade is carried, and the rifle shows a clip of 5 with 60 in
        // reserve.
        Assert.True(inventory.HaveWeapons[1]);
        Assert.Equal(1, inventory.grenade);
        Assert.Equal("5 / 60", Ammo());
        Assert.Equal("switch", inventory.SwitchAudioSource.lastPlayed.name);
        NoException();
    }

    [Fact]
    public void CrossbowZoomsShootsAnArrowAndThrowsAGrenadeThatExplodes()
    {
        weaponselector inventory = Hunt(1);
        Crossbow();
        // The crossbow shows 20 loaded and 200 in reserve.
        Assert.Equal("20 / 200", Ammo());
        Game.Run("press Aim", "wait 2");
        // Holding Aim narrows the field of view to about 45 degrees; after release it returns to
        // around 64.
        Assert.InRange(Camera.main.fieldOfView, 45f, 46f);
        Game.Run("press Fire1", "wait 0.1", "release Fire1", "release Aim", "wait 2");
        Assert.NotNull(Host.Find("Arrow(Clone)"));
        // One arrow is spawned and one loaded bolt is spent, so 20 becomes 19.
        Assert.Equal("19 / 200", Ammo());
        Assert.InRange(Camera.main.fieldOfView, 63f, 65f);
        // Throwing at the crate spends the only grenade.
        Game.Run("aim Crate", "press ThrowGrenade", "wait 0.05", "release ThrowGrenade");
        Assert.Equal(0, inventory.grenade);
        ImpactAudio bounce = Game.Find<ImpactAudio>("Grenade(Clone)");
        Game.Run("wait 0.1");
        // The first impact plays bounce2 and a later one plays bounce1.
        Assert.Equal("bounce2", bounce.GetComponent<AudioSource>().lastPlayed.name);
        Game.Run("wait 0.2");
        Assert.Equal("bounce1", bounce.GetComponent<AudioSource>().lastPlayed.name);
        // About 2 s after the throw the fuse has fired; the explosion object then removes itself
        // within about 5 seconds.
        Game.Run("wait 1.7");
        Assert.Null(Host.Find("Grenade(Clone)"));
        Assert.NotNull(Host.Find("Explosion(Clone)"));
        Game.Run("wait 5.1");
        Assert.Null(Host.Find("Explosion(Clone)"));
        NoException();
    }

    [Fact]
    public void MeleeBreaksTheCrateWhoseLootLandsOnThePlayer()
    {
        weaponselector inventory = Hunt(1);
        Crossbow();
        // After 0.5 s of melee the crate is down to 50 hitpoints; another second breaks it.
        Game.Run("aim Crate", "press Melee", "wait 0.5");
        Assert.Equal(50f, Game.Find<crate>("Crate").hitpoints);
        Game.Run("wait 1", "release Melee", "wait 0.1");
        Assert.Null(Host.Find("Crate"));
        // The crate's grenade pickup lands on the player and is taken at once, taking grenades
        // from 1 to 2.
        Assert.Null(Host.Find("GrenadePickup(Clone)"));
        Assert.Equal(2, inventory.grenade);
        NoException();
    }

    [Fact]
    public void LightFlickersAndTheHealthCanvasFacesTheCamera()
    {
        Hunt(1);
        Light light = Game.Find<Light>("Light");
        Game.Run("wait 1");
        // Intensity is sampled after 1 s and again 0.6 s later; flicker must keep it within 0.5 to
        // 2.5 and must change it.
        float was = light.intensity;
        Game.Run("wait 0.5", "aim Stegosaurus(Clone)/Head", "wait 0.1");
        Assert.InRange(light.intensity, 0.5f, 2.5f);
        Assert.NotEqual(was, light.intensity);
        Transform canvas = Host.Find("Stegosaurus(Clone)/Canvas").transform;
        // The health canvas's forward matches the camera's forward, so it faces the same way as
        // the view.
        Assert.True(Vector3.Angle(Camera.main.transform.forward, canvas.forward) < 0.01f);
        NoException();
    }

    [Fact]
    public void BloodOfAHitPlaysAFleshSoundAndGoes()
    {
        // Level 4 with 30 damage, so the Spinosaurus survives the body hit and its blood effect
        // stays on it.
        Hunt(4, 30);
        Game.Run("wait 1", "aim Spinosaurus(Clone)/Body", "press Fire1", "wait 0.05", "release Fire1");
        playrandomsound blood = Game.Find<playrandomsound>("Spinosaurus(Clone)/Body/ImpactBlood(Clone)");
        AudioClip played = blood.GetComponent<AudioSource>().lastPlayed;
        // The clip played must be the first entry of Sounds and must not be named "flesh1".
        Assert.NotEqual("flesh1", played.name);
        Assert.Same(played, blood.Sounds[0]);
        // After 5 s the blood effect has removed itself.
        Game.Run("wait 5");
        Assert.Null(Host.Find("Spinosaurus(Clone)/Body/ImpactBlood(Clone)"));
        NoException();
    }

    [Fact]
    public void PredatorsBiteClipHurtsThePlayerBy100()
    {
        Hunt(4);
        // Firing once draws the predator, and after 15 s it has closed in.
        Game.Run("wait 1", "press Fire1", "wait 0.1", "release Fire1", "wait 15");
        playercontroller player = Game.Find<playercontroller>("playerController");
        // Steps at most 900 frames of about 1/60 s until the first loss from 1000; ending at
        // exactly 900 means one bite took 100.
        for (int i = 0; i < 900 && player.hitpoints == 1000; i++) Game.Run("wait 0.0167");
        Assert.Equal(900f, player.hitpoints);
        NoException();
    }

    [Fact]
    public void OnlyThePlayerTakesAPickup()
    {
        weaponselector inventory = Hunt(1);
        Game.Run("wait 0.1");
        // The crate's loot prefab is placed away from the player at (5, 0.5, 5) with a grenade
        // body on top; that body must not collect it.
        Transform loot = Game.Find<crate>("Crate").spawnobject;
        Transform pickup = Object.Instantiate(loot, new Vector3(5, 0.5f, 5), Quaternion.identity);
        Object.Instantiate(Grenade(inventory), pickup.position, Quaternion.identity);
        Game.Run("wait 0.1");
        Assert.NotNull(Host.Find("GrenadePickup(Clone)"));
        Assert.Equal(1, inventory.grenade);
        // Moving the pickup to the origin, where the player stands, lets the player take it,
        // raising grenades from 1 to 2.
        pickup.position = Vector3.zero;
        Game.Run("wait 0.1");
        Assert.Null(Host.Find("GrenadePickup(Clone)"));
        Assert.Equal(2, inventory.grenade);
    }

    [Fact]
    public void AHitGrenadeExplodesBeforeItsFuse()
    {
        Hunt(1);
        Crossbow();
        Game.Run("press ThrowGrenade", "wait 0.05", "release ThrowGrenade");
        // SendMessage "Damage" with 50 reaches the grenade's damage handler, which must explode it
        // within 0.05 s, well before the fuse.
        Host.Find("Grenade(Clone)").SendMessage("Damage", 50f);
        Game.Run("wait 0.05");
        Assert.Null(Host.Find("Grenade(Clone)"));
        Assert.NotNull(Host.Find("Explosion(Clone)"));
    }

    [Fact]
    public void AnEmptyCrossbowReloadsFromTheReserveAsFarAsItGoes()
    {
        Hunt(1);
        crossbow bow = Crossbow();
        // With one bolt loaded, firing empties the clip and the reload takes 20 from the 200
        // reserve, leaving 180.
        bow.currentammo = 1;
        Game.Run("press Fire1", "wait 0.1", "release Fire1", "wait 2");
        Assert.Equal("20 / 180", Ammo());
        bow.currentammo = 1;
        // With only 7 in reserve, the reload loads 7 and leaves 0.
        bow.ammo = 7;
        Game.Run("press Fire1", "wait 0.1", "release Fire1", "wait 2");
        Assert.Equal("7 / 0", Ammo());
        bow.currentammo = 1;
        // Holding Fire1 for 1 s after the last bolt tries to fire again with nothing left, so the
        // empty sound is the last one played.
        Game.Run("press Fire1", "wait 1", "release Fire1", "wait 2");
        Assert.Equal("0 / 0", Ammo());
        Assert.Same(bow.emptySound, bow.myAudioSource.lastPlayed);
        NoException();
    }

    [Fact]
    public void ABurstCratePushesOnlyTheBodiesWithinItsRadius()
    {
        weaponselector inventory = Hunt(1);
        Crossbow();
        Vector3 at = Host.Find("Crate").transform.position;
        // Two grenade bodies are placed 1 and 4 units to the right of the crate.
        Rigidbody near = Object.Instantiate(Grenade(inventory), at + Vector3.right, Quaternion.identity).GetComponent<Rigidbody>();
        Rigidbody far = Object.Instantiate(Grenade(inventory), at + 4 * Vector3.right, Quaternion.identity).GetComponent<Rigidbody>();
        near.useGravity = far.useGravity = false; // resting: the stand-in's ground holds nothing up
        Game.Run("aim Crate", "press Melee", "wait 1.6", "release Melee");
        Assert.Null(Host.Find("Crate"));
        // The near body is pushed outward and more upward than sideways; the far one, outside the
        // burst radius, keeps zero velocity.
        Assert.True(near.velocity.x > 0.1f && near.velocity.y > near.velocity.x);
        Assert.Equal(Vector3.zero, far.velocity);
    }

    [Fact]
    public void PuttingTheRifleAwayWhileAimingClosesTheScope()
    {
        Hunt(1);
        // Aiming the rifle shows the zoom overlay; switching to the crossbow must hide it even
        // while Aim is still held.
        Game.Run("wait 0.2", "press Aim", "wait 0.2");
        Assert.True(Host.Find("Canvas/ZoomImage").activeSelf);
        Crossbow();
        Assert.False(Host.Find("Canvas/ZoomImage").activeSelf);
        Game.Run("release Aim");
    }

    [Fact]
    public void DamagePlayerDoesNothingOnceThePlayerIsDead()
    {
        Hunt(4);
        playercontroller player = Game.Find<playercontroller>("playerController");
        // Calling DamagePlayer directly takes the player from 1000 to 900.
        Game.Run("wait 1", "click Spinosaurus(Clone) DamagePlayer");
        Assert.Equal(900f, player.hitpoints);
        playercontroller.PlayerDied = true; // as a flyer carrying the player off sets it
        // With PlayerDied set, a second call must leave the hitpoints at 900.
        Game.Run("click Spinosaurus(Clone) DamagePlayer");
        Assert.Equal(900f, player.hitpoints);
    }
}
