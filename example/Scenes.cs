/*
 * Builds each scene that Host can load as a function that creates plain GameObjects with tags, box
 * colliders and the real script components, then fills the scripts' public fields. Gameplay builds
 * the player and rope, then the HUD, then the world, which reuses the rope's ragdolls, so that
 * order is required. Objects that the scripts only copy (ads, ragdolls, spawned cars and people)
 * are taken out of the world with Host.Prefab. Most positions come from At, which takes a bearing
 * and a distance around a centre.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The scenes that the scripts load by name, built from the real classes with their public fields set
/// as a scene would set them. Prefabs are plain objects with the children and components that the
/// scripts look up; art is left out.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set each time Gameplay is built and never cleared, so after another scene loads they still
    /// point at destroyed objects. Program's Run compares hud by reference to notice that Gameplay
    /// was rebuilt.
    /// </summary>
    public static PlayerBehaviour player;
    public static ropethrowscript rope;
    public static InGameUIScript hud;
    /// <summary>Where the vehicles and people for melee stand, each within reach of the middle.</summary>
    public static readonly Vector3 yard = new Vector3(100, 1, 0);

    public static void Register()
    {
        // Program loads "loading" first, and the scripts load the rest by name, so names must
        // match exactly. Host.Load destroys the current scene before looking the name up, so a
        // wrong name leaves an empty scene and an error line.
        Host.Register("loading", Loading);
        Host.Register("Gameplay", Gameplay);
        Host.Register("MainMenu", MainMenu);
    }

    static void Loading() => Obj("loading").AddComponent<loadingscene>().adsi = AdPrefab();

    static void MainMenu() => Obj("display").AddComponent<RotateGun>();

    static void Gameplay()
    {
        GameObject ad = AdPrefab();
        GameObject p = Box("Player", "Player", new Vector3(0, 1, 0), new Vector3(1, 3, 1));
        p.AddComponent<Rigidbody>();
        player = p.AddComponent<PlayerBehaviour>();
        p.AddComponent<Controller>();
        player.cameraBehaviour = p.AddComponent<CameraBehaviour>();
        GameObject model = Obj("Animator", Vector3.zero, p.transform);
        player.playerAnimator = model.AddComponent<Animator>();
        player.cam = Obj("aim", new Vector3(0, 0.6f, 0), p.transform).transform;

        // The rope is set up before Hud and World because World takes the enemies' ragdolls from
        // rope.ragdoll.
        rope = p.AddComponent<ropethrowscript>();
        rope.pbb = player;
        rope.plani = player.playerAnimator;
        rope.ads = ad;
        rope.gb = Obj("rope origin", new Vector3(0.2f, 0.5f, 0.3f), p.transform);
        // Starts disabled, so the status line reads rope=off until a script enables the line
        // renderer.
        rope.gb.AddComponent<LineRenderer>().enabled = false;
        rope.empty = Obj("empty", new Vector3(0, 0.5f, 0.3f), p.transform);
        rope.empty.transform.localRotation = Quaternion.Euler(0, 180, 0);
        rope.neck = Obj("neck", new Vector3(0, 1.2f, 0), p.transform);
        rope.deathAudio = Obj("death audio", Vector3.zero, p.transform);
        rope.die = new[] { rope.deathAudio.AddComponent<AudioSource>(), rope.deathAudio.AddComponent<AudioSource>() };
        rope.ragdoll = new[] { Ragdoll("ragdoll 1", 0, 0), Ragdoll("ragdoll 2", 1, 0, 0, 0), Ragdoll("ragdoll 3", 3, 0, 0, 0),
            Ragdoll("ragdoll 4", 3, 0, 0, 0), Ragdoll("ragdoll 5", 1, 0, 0, 0), Ragdoll("ragdoll human", 2, 0), Ragdoll("ragdoll girl", 1) };
        rope.policeragdoll = Ragdoll("police ragdoll", 0);

        // The camera sits under the player in the scene and is detached at start.
        var camera = Obj("Main Camera", new Vector3(0, 5, -10), p.transform).AddComponent<Smooth>();
        camera.target = p.transform;
        camera.cam = camera.gameObject;
        p.AddComponent<Destroy>().stuff = new[] { camera.gameObject };
        p.AddComponent<Rotategameobject>().indicator = Obj("indicator");
        Obj("FPS").AddComponent<FPSDisplay>();
        // Hud(...) is below: the HUD with every panel, control, icon and label that it sets.
        Hud(ad, p, model);
        World(p);
    }

    static void Hud(GameObject ad, GameObject p, GameObject model)
    {
        GameObject h = Obj("HUD");
        hud = h.AddComponent<InGameUIScript>();
        hud.adss = ad;
        hud.ads = ad;
        hud.playerbe = player;
        hud.goat = model;
        hud.jet = Obj("jet", Vector3.zero, p.transform);
        hud.anim = Obj("death", Vector3.zero, p.transform).AddComponent<Animator>();
        // Only game over, loading and rating are made inactive here, by Panel; the status line
        // lists each panel by object name while it is active.
        hud.canva = Obj("canvas", Vector3.zero, h.transform);
        Transform canvas = hud.canva.transform;
        hud.healthbar = Obj("health bar", Vector3.zero, canvas).AddComponent<UISprite>();
        hud.crimeStar = Obj("crime star", Vector3.zero, canvas).AddComponent<UISprite>();
        hud.coinText = Obj("coins", Vector3.zero, canvas).AddComponent<UILabel>();
        hud.controls = new[] { Obj("joystick", Vector3.zero, canvas), Obj("rope button", Vector3.zero, canvas), Obj("attack button", Vector3.zero, canvas), Obj("release button", Vector3.zero, canvas) };
        hud.UIgoats = new[] { Obj("icon 0", Vector3.zero, canvas), Obj("icon 1", Vector3.zero, canvas), Obj("icon 2", Vector3.zero, canvas) };
        hud.rebirth = Obj("rebirth", Vector3.zero, h.transform);
        hud.paused = Obj("paused", Vector3.zero, h.transform);
        hud.gameend = Panel("game over", h);
        hud.loadings = Panel("loading", h);
        hud.ratingss = Panel("rating", h);
    }

    static void World(GameObject p)
    {
        // Rope targets, one bearing each around the player; "turn" faces one.
        Person("walker 1", "1", At(0, 20));
        // Bearings rise by 20 degrees with each target 20 units out; for example, At(20, 20) is
        // about (6.84, 1, 18.79).
        Person("walker 3", "3", At(20, 20));
        Person("walker 4", "4", At(40, 20));
        Person("girl", "girl", At(60, 20));
        Person("pedestrian", "Human", At(80, 20));
        Person("officer", "police", At(100, 20)).AddComponent<policeshootscript>();
        Box("car", "Vehicle", At(120, 20), new Vector3(2, 2, 2)).AddComponent<Rigidbody>();
        Box("parked car", "StationaryVehicle", At(140, 25), new Vector3(2, 2, 2)).AddComponent<Rigidbody>();
        Vehicle("police car", "policeai", At(160, 40), 0, 0).AddComponent<polisechasescript>();
        // Both enemies share this one array instance.
        GameObject[] enemyRagdolls = { rope.ragdoll[1], rope.ragdoll[4] };
        Enemy("enemy", "2", At(180, 25), enemyRagdolls);
        Vehicle("yellow bike", "yellow", At(200, 30), 0, 0, true);
        Vehicle("red bike", "red", At(220, 30), 0, 0, true);
        Vehicle("black bike", "black", At(240, 30), 0, 0, true);
        // The traffic car crosses the path of the second enemy about 6.5 s in, through the locations.
        Enemy("enemy 5", "5", At(270, 20), enemyRagdolls);
        // Drives along +z at 10 units/s on x -10. Its front edge reaches z 0 after 65.7 / 10 ≈ 6.6
        // s, level with enemy 5 at At(270, 20) = (-20, 1, 0).
        Vehicle("traffic car", "MovingVehicle", new Vector3(-10, 1, -66.7f), 0, 10);
        // Location i sits at z -68 + 6i (-62, -56, -50, -44) on the car's line as a trigger cube
        // of side 4, so the car enters one every 0.6 s.
        for (int i = 1; i <= 4; i++)
            Box("location " + i, "location" + i, new Vector3(-10, 1, -68 + 6 * i), new Vector3(4, 4, 4), true).AddComponent<LocationIndicator>();
        // Its yaw equals its bearing, so it drives straight away from the player's start at 0.5
        // units/s.
        Vehicle("moving car", "MovingVehicle", At(300, 20), 300, 0.5f);

        GameObject near = Obj("near runner", At(330, 4));
        // Yaw 330 equals the near runner's bearing, so it faces away from the start; the far
        // runner's 165 is its bearing 345 minus 180, so it faces back toward it.
        near.transform.rotation = Quaternion.Euler(0, 330, 0);
        GameObject far = Obj("far runner", At(345, 55));
        far.transform.rotation = Quaternion.Euler(0, 165, 0);
        foreach (GameObject runner in new[] { near, far })
        {
            runner.AddComponent<Animator>();
            runner.AddComponent<EnemyRun>();
        }

        // Two units from the player's start: At(225, 2) ≈ (-1.41, 1, -1.41).
        GameObject attacker = Obj("attacker", At(225, 2));
        attacker.AddComponent<Animator>();
        GameObject zone = Box("attack zone", "Untagged", attacker.transform.position, new Vector3(3.5f, 3.5f, 3.5f), true);
        zone.transform.parent = attacker.transform;
        zone.AddComponent<AttackPlayerScript>().aiChar = attacker;

        // Police and crowd spawner; "Body" looks down on a building where the first cars would stand.
        Box("building", "building", new Vector3(-20, 2, 60), new Vector3(6, 4, 6));
        Obj("Body", new Vector3(-20, 10, 60));
        var spawner = Obj("police spawner").AddComponent<PoliceCarInstant>();
        // Built at the origin and then made a prefab along with its driver, so it stays out of the
        // world and its own scripts never run; the spawner receives it as a template.
        GameObject policeCar = Vehicle("police car", "policeai", Vector3.zero, 180, 0);
        policeCar.AddComponent<polisechasescript>();
        spawner.policeCar = Host.Prefab(policeCar);
        spawner.hum1 = Host.Prefab(Person("pedestrian", "Human", Vector3.zero));
        spawner.hum2 = Host.Prefab(Person("pedestrian", "Human", Vector3.zero));
        // Spawn 1 lies inside the building's box (x -23 to -17, z 57 to 63, y 0 to 4); spawns 2
        // and 3 lie 6 and 12 units further along z, outside it.
        spawner.pos1 = Obj("spawn 1", new Vector3(-20, 1, 60));
        spawner.pos2 = Obj("spawn 2", new Vector3(-20, 1, 66));
        spawner.pos3 = Obj("spawn 3", new Vector3(-20, 1, 72));
        spawner.pos4 = Obj("spawn 4", new Vector3(20, 1, 60));
        spawner.pos5 = Obj("spawn 5", new Vector3(22, 1, 60));
        spawner.pos6 = Obj("spawn 6", new Vector3(24, 1, 60));

        // The yard: vehicles and people within melee reach of its middle ("go 100 0").
        Vehicle("yard car", "MovingVehicle", At(0, 3.5f, yard), 180, 0.1f);
        Vehicle("yard police car", "policeai", At(60, 3.5f, yard), 0, 0).AddComponent<polisechasescript>();
        Vehicle("yard yellow bike", "yellow", At(120, 3, yard), 0, 0, true);
        Vehicle("yard red bike", "red", At(180, 3, yard), 0, 0, true);
        Vehicle("yard black bike", "black", At(240, 3, yard), 0, 0, true);
        Person("yard officer", "police", At(290, 2, yard)).AddComponent<policeshootscript>();
        Person("yard pedestrian", "Human", At(330, 2, yard));
    }

    static GameObject AdPrefab()
    {
        GameObject ad = Obj("ad");
        ad.AddComponent<rewardedvideoads>();
        return Host.Prefab(ad);
    }

    static Vector3 At(float yaw, float distance) => At(yaw, distance, new Vector3(0, 1, 0));
    /// <summary>
    /// Quaternion.Euler(0, yaw, 0) * forward is (sin yaw, 0, cos yaw), so yaw 0 points along +z and
    /// At(90, 20) is (20, 1, 0); the height comes from the base point.
    /// </summary>
    static Vector3 At(float yaw, float distance, Vector3 from) => from + Quaternion.Euler(0, yaw, 0) * Vector3.forward * distance;

    static GameObject Obj(string name) => Obj(name, Vector3.zero);

    static GameObject Obj(string name, Vector3 position, Transform parent = null)
    {
        var g = new GameObject(name);
        // The parent is set before localPosition, so position is relative to the parent when one
        // is given and a world position otherwise.
        g.transform.parent = parent;
        g.transform.localPosition = position;
        return g;
    }

    static GameObject Panel(string name, GameObject hud)
    {
        GameObject panel = Obj(name, Vector3.zero, hud.transform);
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// Host treats this collider as an axis-aligned box of this size centred on the object's
    /// position. Trigger boxes get OnTriggerEnter and OnTriggerStay; other boxes get one
    /// OnCollisionEnter.
    /// </summary>
    static GameObject Box(string name, string tag, Vector3 position, Vector3 size, bool trigger = false)
    {
        GameObject g = Obj(name, position);
        g.tag = tag;
        var box = g.AddComponent<Collider>();
        box.size = size;
        box.isTrigger = trigger;
        return g;
    }

    static GameObject Person(string name, string tag, Vector3 position)
    {
        GameObject g = Box(name, tag, position, new Vector3(1, 3, 1));
        g.AddComponent<Rigidbody>();
        g.AddComponent<NavMeshAgent>();
        g.AddComponent<ThirdPersonCharacter>();
        g.AddComponent<Animator>();
        return g;
    }

    static void Enemy(string name, string tag, Vector3 position, GameObject[] ragdolls) =>
        Person(name, tag, position).AddComponent<Rotate_Round>().ragdoll = ragdolls;

    /// <summary>A car or bike with its driver, driving forward at speed along yaw.</summary>
    static GameObject Vehicle(string name, string tag, Vector3 position, float yaw, float speed, bool bike = false)
    {
        GameObject g = Box(name, tag, position, bike ? new Vector3(1, 2, 1) : new Vector3(2, 2, 2));
        g.transform.rotation = Quaternion.Euler(0, yaw, 0);
        g.AddComponent<Rigidbody>();
        // The AIVehicle stub moves the vehicle along its forward direction at this many units per
        // second in Update, so speed 0 keeps it standing.
        g.AddComponent<AIVehicle>().forwardSpeed = speed;
        Transform driver = Obj("driver", new Vector3(0, 0.5f, 0), g.transform).transform;
        if (bike)
        {
            var parts = g.AddComponent<BikeComponents>();
            parts.driver = driver;
            parts.driving = true;
            g.AddComponent<BikeControl>();
        }
        else
        {
            var parts = g.AddComponent<CarComponents>();
            parts.driver = driver;
            parts.driving = true;
            g.AddComponent<VehicleControl>();
        }
        return g;
    }

    /// <summary>A ragdoll prefab whose bones follow the child path that the script walks.</summary>
    static GameObject Ragdoll(string name, params int[] path)
    {
        GameObject root = Obj(name);
        root.AddComponent<Rigidbody>();
        Transform at = root.transform;
        // For each index, adds index + 1 bones under the current bone and steps into the last one,
        // so GetChild(index) exists at every depth. For example, a path of 1, 0 puts two bones
        // under the root and one under the second.
        foreach (int index in path)
        {
            Transform next = null;
            for (int i = 0; i <= index; i++)
            {
                GameObject bone = Obj("bone", new Vector3(0, 0.3f, 0), at);
                bone.AddComponent<Rigidbody>();
                next = bone.transform;
            }
            at = next;
        }
        root.transform.GetChild(0).gameObject.AddComponent<RagdollResist>();
        return Host.Prefab(root);
    }
}
