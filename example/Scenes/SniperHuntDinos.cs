// The sniper hunt's dino prefabs, in the order DinoSpawnManager's spawners index them: Prey[0] the
// stego that stands still on level 1 and walks elsewhere, Predator[2] and [6] the flyers, Predator[10]
// the still raptor of level 5. MyNum names the species whose kill count a kill lowers.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Scenes
{
    static void SniperDinos(DinoSpawnManager s)
    {
        s.Prey = new[] { Prey("Stegosaurus", 4, true, false), Prey("Diplodocus", 2, false, false), Prey("Compsognathus", 1, false, false),
            Prey("Parasaurolophus", 3, false, false), Prey("Diplodocus", 2, false, true), Prey("Stegosaurus", 4, false, true) };
        s.Predator = new[] { Predator("Spinosaurus", 2), Predator("Allosaurus", 1), Flyer("Quetzalcoatlus"), Predator("Triceratops", 3),
            Predator("Tyrannosaurus", 4), Predator("Velociraptor", 5), Flyer("Quetzalcoatlus"), Predator("Velociraptor", 5),
            Predator("Triceratops", 3), Predator("Spinosaurus", 2), StillPredator("Velociraptor") };
    }

    /// <summary>
    /// What every dino has: the skinned mesh as child 0 (its name is what the scope shows), hit zones
    /// with ApplyDemage (head 1 above the front, body 2, leg 3, tail 4; tagged DinoE, a flyer's body
    /// FlyDino), an Animator, an AudioSource and the health canvas, hidden, kept facing the camera. Ground
    /// dinos walk with a NavMeshAgent; a predator's bite clip hurts the player as it starts.
    /// </summary>
    static GameObject Dino(string species, bool fly, out GameObject canvas, out Image health)
    {
        GameObject d = Lay.Obj(species, null, true, fly ? "FlyDino" : null);
        Lay.Obj(species, d.transform).AddComponent<SkinnedMeshRenderer>();
        Zone(d, "Head", 1, 2.9f, 1.6f, 0.8f);
        Zone(d, "Body", 2, 1.6f, 0, 1.6f).tag = fly ? "FlyDino" : "DinoE";
        Zone(d, "Leg", 3, 0.35f, 0, 0.7f);
        Zone(d, "Tail", 4, 1.6f, -1.8f, 0.8f);
        d.AddComponent<Animator>();
        d.AddComponent<AudioSource>();
        if (!fly) d.AddComponent<NavMeshAgent>();
        canvas = Lay.Ui("Canvas", d.transform, false).At(0, 4, 0);
        canvas.AddComponent<LookAt>();
        health = Lay.Add<Image>("Health", canvas.transform);
        health.type = Image.Type.Filled;
        return d;
    }

    static GameObject Zone(GameObject dino, string name, int shot, float y, float z, float size)
    {
        GameObject zone = Lay.Obj(name, dino.transform, true, "DinoE").At(0, y, z);
        Lay.Box(zone, size);
        zone.AddComponent<ApplyDemage>().Shoottype = shot;
        return zone;
    }

    /// <summary>A walking prey; the still one also has the standing script, both off until spawned.
    /// An infrared one shows its lung (shot type 5) under infrared.</summary>
    static GameObject Prey(string species, int myNum, bool still, bool infrared)
    {
        GameObject canvas; Image health;
        GameObject d = Dino(species, false, out canvas, out health);
        WalkingDinoScript walk = d.AddComponent<WalkingDinoScript>();
        walk.MyNum = myNum;
        walk.MovingPoints = new GameObject[4];
        walk.RunPoints = new GameObject[3];
        walk.Canvas = canvas;
        walk.HealthImage = health;
        if (infrared)
        {
            walk.IsInfraredDino = true;
            walk.LungObject = Zone(d, "Lung", 5, 1.6f, 0, 1.8f);
            walk.LungObject.SetActive(false);
        }
        if (still)
        {
            walk.enabled = false;
            d.AddComponent<StillDinoScript>().enabled = false;
        }
        return Lay.Prefab(d);
    }

    static GameObject Predator(string species, int myNum)
    {
        GameObject canvas; Image health;
        GameObject d = Dino(species, false, out canvas, out health);
        PredatorDinoScript p = d.AddComponent<PredatorDinoScript>();
        p.MyNum = myNum;
        p.MovingPoints = new GameObject[4];
        p.AttackingMovePoints = new GameObject[3];
        p.Canvas = canvas;
        p.HealthImage = health;
        d.AddComponent<DamageToPlayer>();
        Lay.Event(d, "Attack", "DamagePlayer", 0.01f, 1f);
        return Lay.Prefab(d);
    }

    static GameObject StillPredator(string species)
    {
        GameObject canvas; Image health;
        GameObject d = Dino(species, false, out canvas, out health);
        PredatorStillScript p = d.AddComponent<PredatorStillScript>();
        p.IsInfraredDino = true;
        p.Canvas = canvas;
        p.HealthImage = health;
        return Lay.Prefab(d);
    }

    static GameObject Flyer(string species)
    {
        GameObject canvas; Image health;
        GameObject d = Dino(species, true, out canvas, out health);
        FlyDino f = d.AddComponent<FlyDino>();
        f.speed = 6;
        f.FlyMovingPoints = new GameObject[3];
        f.FlyingEndMovingPoints = new GameObject[2];
        f.Canvas = canvas;
        f.HealthImage = health;
        return Lay.Prefab(d);
    }
}
