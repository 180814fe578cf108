// The player's rig, for any hunting scene: the root "playerController" (tag Player) with its controller,
// inventory and turning, a camera holder, the main camera "FPCamera" with the aim and shot (raycastfire),
// the gun in hand for the mode ("Sniper": the scoped rifle "arms@sniper"; "MGMode": "arms@AMrifle"), each
// with its bullet camera, and the crossbow, put away, with its grenade thrower and melee weapon. The
// crosshair, ammo count and the aimed dino's name go on the given HUD.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static partial class Scenes
{
    /// <summary>
    /// Builds the rig and returns its root. Any mode other than "Sniper" gets the rifle
    /// "arms@AMrifle" with genericShooter. Fields left unset here get blanks from Lay.FillAll,
    /// which runs after the scene's layout.
    /// </summary>
    static GameObject Player(string mode, Transform hud)
    {
        GameObject root = Lay.Obj("playerController", null, true, "Player");
        playercontroller controller = root.AddComponent<playercontroller>();
        controller.Mode = mode;
        root.AddComponent<playerrotate>();
        // Feet to waist: what pickups and triggers meet; it moves with the player (kinematic body).
        root.AddComponent<Rigidbody>().isKinematic = true;
        Lay.Box(root, 1f).center = new Vector3(0, 0.5f, 0);
        // Layer 2 is Unity's Ignore Raycast layer, which Physics.DefaultRaycastLayers (set as the
        // shot's mask below) leaves out, so shots from FPCamera pass through the player's own box.
        root.layer = 2;
        // The camera sits 1.6 up in a holder under the root. Its MainCamera tag is what makes
        // Camera.main, and so Host.Aim, find it.
        GameObject cam = Lay.Obj("FPCamera", Lay.Obj("CameraHolder", root.transform).At(0, 1.6f, 0).transform, true, "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<camerarotate>();
        raycastfire fire = cam.AddComponent<raycastfire>();
        fire.mask = Physics.DefaultRaycastLayers;
        fire.AimImage = Lay.Add<Image>("Aim", hud);
        // The aimed dino's name panel starts inactive; raycastfire gets both the panel and the two
        // texts inside it.
        GameObject name = Lay.Ui("NameImage", hud, false);
        fire.NameImage = name;
        fire.DinoNameText = Lay.Text("DinoName", name.transform);
        fire.DinoDistanceText = Lay.Text("DinoDistance", name.transform);
        fire.Playercontroller = controller;
        // A blood prefab that plays one of three flesh sounds and then removes itself with
        // waitAndDestroy.
        GameObject blood = Lay.Prefab(Lay.Obj("ImpactBlood"));
        blood.AddComponent<AudioSource>();
        blood.AddComponent<playrandomsound>().Sounds = new[] { Lay.Clip("flesh1"), Lay.Clip("flesh2"), Lay.Clip("flesh3") };
        blood.AddComponent<waitAndDestroy>();
        fire.impactblood = blood;

        // The bullet camera: flies at the hit point, its camera swinging round to RotatePoint.
        GameObject bullet = Lay.Prefab(Lay.Obj("ActionCamBullet"));
        bullet.AddComponent<Rigidbody>().useGravity = false;
        bullet.AddComponent<SphereCollider>().radius = 0.1f;
        ActionCamMovement flight = bullet.AddComponent<ActionCamMovement>();
        flight.Bullet = Lay.Obj("Bullet", bullet.transform);
        // The bullet camera starts 1 behind and 0.2 above the bullet, inside the same prefab.
        flight.Camera = Lay.Obj("BulletCamera", bullet.transform).At(0, 0.2f, -1f);
        flight.Camera.AddComponent<Camera>();
        flight.Camera.AddComponent<MotionBlur>().enabled = false;
        flight.RotatePoint = Lay.Obj("RotatePoint", bullet.transform).At(1f, 0.3f, 0.5f).transform;
        flight.Blood = Lay.Prefab(Lay.Obj("Blood"));
        flight.Blood.AddComponent<waitAndDestroy>();

        weaponselector inventory = root.AddComponent<weaponselector>();
        // The same Aim image object serves raycastfire and the inventory.
        inventory.AimImage = fire.AimImage.gameObject;
        inventory.AmmoText = Lay.Text("AmmoText", hud);
        inventory.SwitchAudioSource = root.AddComponent<AudioSource>();
        inventory.SwitchAudioSource.clip = Lay.Clip("switch");
        // The gun is a child of the camera, so it turns with it; it sits 0.2 right, 0.2 down and
        // 0.4 ahead.
        GameObject gun = Lay.Obj(mode == "Sniper" ? "arms@sniper" : "arms@AMrifle", cam.transform).At(0.2f, -0.2f, 0.4f);
        gun.AddComponent<AudioSource>().clip = Lay.Clip("shot");
        if (mode == "Sniper")
        {
            sniper rifle = gun.AddComponent<sniper>();
            rifle.Raycastfire = fire;
            rifle.player = root.transform;
            // Only the sniper rifle zeroes the shot's inaccuracy.
            fire.inaccuracy = 0;
            // GameManager finds this camera by its ScopeCamera tag, so only sniper mode has one.
            GameObject scope = Lay.Obj("ScopeCamera", gun.transform, true, "ScopeCamera");
            scope.AddComponent<Camera>();
            scope.AddComponent<ColorCorrectionCurves>().enabled = false;
        }
        else
        {
            genericShooter mg = gun.AddComponent<genericShooter>();
            mg.Raycastfire = fire;
            mg.player = root.transform;
        }
        // Either gun fires the same bullet-camera prefab from a point 0.5 ahead of it.
        FireBullet bulletCam = gun.AddComponent<FireBullet>();
        bulletCam.ActionCamBullet = bullet;
        bulletCam.FirePoint = Lay.Obj("FirePoint", gun.transform).At(0, 0, 0.5f).transform;

        // The crossbow starts put away. The CrossbowPickup in SniperHunt carries weaponNumber 1,
        // which matches the crossbow's slot in Weapons.
        GameObject bow = Lay.Obj("arms@crossbow", cam.transform, false);
        bow.AddComponent<Animation>();
        crossbow crossbow = bow.AddComponent<crossbow>();
        crossbow.player = root.transform;
        crossbow.recoilCamera = cam.transform;
        crossbow.projectile = Lay.Prefab(Lay.Obj("Arrow")).transform;
        // The grenade thrower and the melee weapon hang inactive under the crossbow, each with its
        // own Animation clip.
        crossbow.grenadethrower = Lay.Obj("GrenadeThrower", bow.transform, false).transform;
        crossbow.grenadethrower.gameObject.AddComponent<Animation>().clip = Lay.Anim("throw");
        grenadethrower thrower = crossbow.grenadethrower.gameObject.AddComponent<grenadethrower>();
        thrower.player = root.transform;
        GameObject grenade = Lay.Prefab(Lay.Obj("Grenade"));
        grenade.AddComponent<Rigidbody>();
        grenade.AddComponent<SphereCollider>().radius = 0.1f;
        grenade.AddComponent<AudioSource>();
        // The two bounce sounds are 0.05 s blank clips.
        grenade.AddComponent<ImpactAudio>().impactSounds = new[] { Lay.Clip("bounce1", 0.05f), Lay.Clip("bounce2", 0.05f) };
        GameObject explosion = Lay.Prefab(Lay.Obj("Explosion"));
        explosion.AddComponent<waitAndDestroy>();
        grenade.AddComponent<grenade>().explosion = explosion.transform;
        thrower.grenadeprefab = grenade.transform;
        crossbow.meleeweapon = Lay.Obj("MeleeWeapon", bow.transform, false).transform;
        crossbow.meleeweapon.gameObject.AddComponent<Animation>().clip = Lay.Anim("swing");
        crossbow.meleeweapon.gameObject.AddComponent<meleeweapon>().Raycastfire = fire;
        // This link waits until the inventory exists.
        fire.Weaponselector = inventory;
        // Weapons and HaveWeapons are matched by index: slot 0, the gun, is held from the start,
        // and slot 1, the crossbow, is not.
        inventory.Weapons = new[] { gun, bow };
        inventory.HaveWeapons = new[] { true, false };
        return root;
    }
}
