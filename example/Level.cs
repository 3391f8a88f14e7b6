// The host's part, standing in for the Unity editor's scene: builds the level and wires the scripts as the Inspector would
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Level
{
    public static GameObject player, pistol, smg, platform;

    // Registers the level as scene 0 and loads it
    public static void Load()
    {
        // Build runs at the end of the frame in which the pending load happens, so it has to be
        // registered before the load is asked for.
        SceneManager.builds[0] = Build;
        SceneManager.LoadScene(0);
        // LoadScene only marks the scene as pending. This zero-length frame ends by building it,
        // so the player and the rest exist on return. The scripts' Start waits for the first
        // played frame.
        Engine.Step(0);
    }

    // Steps the frames of one line of input: "N*" repeats it, "Name=value" sets an axis, a bare name holds a button or key
    public static void Play(string line)
    {
        int star = line.IndexOf('*');
        // No star, or a star at index 0, means a single frame: "60* Vertical=1" gives 60 frames,
        // and "" gives one frame with no input.
        int frames = star > 0 ? int.Parse(line[..star]) : 1;
        string[] names = line[(star + 1)..].Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < frames; i++)
        {
            // Input is set again on every frame because the engine clears held keys and axes after
            // each step.
            foreach (string name in names)
            {
                string[] axis = name.Split('=', StringSplitOptions.TrimEntries);
                // Invariant culture, so "0.1" parses the same on any machine. A name with two "="
                // signs counts as a held button.
                if (axis.Length == 2) Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
                else Input.held.Add(name);
            }
            Engine.Step(1 / 60f);
        }
    }

    public static void Build()
    {
        player = Box("Player", Vector3.zero, new Vector3(1, 2, 1), "Player", controller: true);
        player.AddComponent<PlayerMovement>();
        player.AddComponent<HealthManager>().healthImage = Make("HealthBar", Vector3.zero).AddComponent<Image>();
        player.AddComponent<RespawnManager>();
        player.AddComponent<WeaponInventory>();
        // A child of the player, 0.6 above its centre, so it moves and turns with it.
        GameObject camera = Make("Camera", new Vector3(0, 0.6f, 0), player.transform);
        Camera fpsCam = camera.AddComponent<Camera>();
        // The hand hangs off the camera, so a held gun follows the view.
        GameObject hand = Make("Hand", new Vector3(0.3f, -0.2f, 0.4f), camera.transform);

        GameObject crosshair = Make("Crosshair", Vector3.zero);
        crosshair.AddComponent<CrosshairManager>().crosshairImage = crosshair.AddComponent<Image>();
        crosshair.GetComponent<Image>().enabled = false; // Hidden until a gun is picked up

        pistol = Gun("Pistol", new Vector3(0, 0, 4), hand, fpsCam);
        smg = Gun("SMG", new Vector3(2, 0, 5), hand, fpsCam);
        Box("Enemy", new Vector3(0, 1, 15), new Vector3(1, 2, 1)).AddComponent<EnemyHealth>();
        Box("Boss", new Vector3(3, 1, 15), new Vector3(2, 2, 2)).AddComponent<Enemy2Health>();
        Box("JumpPad", new Vector3(6, 0, 0), new Vector3(2, 0.5f, 2), "JumpBoost", true);

        // Left of the start: the checkpoint, a health package, and the enemy gunner behind a wall
        Box("Checkpoint", new Vector3(-6, 0, 0), new Vector3(1, 2, 1), trigger: true).AddComponent<Checkpoint>();
        Box("HealthPackage", new Vector3(-6, 0, -3), new Vector3(1, 1, 1), trigger: true).AddComponent<HealthPackage>();
        Box("Wall", new Vector3(-25, 1, 0), new Vector3(1, 4, 4));
        GameObject gunner = Make("Gunner", new Vector3(-40, 1, 0));
        EnemyShootingScript shooting = gunner.AddComponent<EnemyShootingScript>();
        shooting.player = player.transform;
        shooting.firePoint = Make("FirePoint", new Vector3(0, 0, 1), gunner.transform).transform;
        shooting.muzzleFlash = gunner.AddComponent<ParticleSystem>();
        shooting.gunAudio = gunner.AddComponent<AudioSource>();
        shooting.obstacleMask = 1; // The Default layer: the player and the wall

        // Behind the start: the moving platform, with its trigger zone
        platform = Make("Platform", new Vector3(0, 0, -6));
        MovingPlatform moving = platform.AddComponent<MovingPlatform>();
        moving.pointA = Make("PointA", new Vector3(0, 0, -6)).transform;
        moving.pointB = Make("PointB", new Vector3(0, 0, -16)).transform;
        // Parented at local zero, so the zone rides along with the platform.
        Box("TriggerZone", Vector3.zero, new Vector3(2, 2, 2), "Elevator", true, platform.transform).AddComponent<TriggerZone>();
    }

    static GameObject Gun(string name, Vector3 position, GameObject hand, Camera fpsCam)
    {
        // The tag is the gun's name, which the host prints as the held weapon.
        GameObject gun = Box(name, position, new Vector3(1, 1, 1), name, true);
        gun.AddComponent<Rigidbody>();
        GunCollect collect = gun.AddComponent<GunCollect>();
        collect.hand = hand;
        collect.GunSpin = gun.AddComponent<GunSpin>();
        Shooting shooting = gun.AddComponent<Shooting>();
        shooting.fpsCam = fpsCam;
        shooting.muzzleFlash = gun.AddComponent<ParticleSystem>();
        shooting.gunAudio = gun.AddComponent<AudioSource>();
        return gun;
    }

    static GameObject Make(string name, Vector3 localPosition, Transform parent = null)
    {
        GameObject gameObject = new GameObject(name);
        // Parent first, so that the local position set next is relative to the parent.
        gameObject.transform.SetParent(parent);
        gameObject.transform.localPosition = localPosition;
        return gameObject;
    }

    // An object with a box collider; a trigger goes on the Ignore Raycast layer, which the gunner's sight leaves out
    static GameObject Box(string name, Vector3 position, Vector3 size, string tag = "Untagged", bool trigger = false, Transform parent = null, bool controller = false)
    {
        GameObject gameObject = Make(name, position, parent);
        // CharacterController is a Collider here, so size and trigger apply to either kind.
        Collider box = controller ? gameObject.AddComponent<CharacterController>() : gameObject.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        gameObject.tag = tag;
        gameObject.layer = trigger ? 2 : 0;
        return gameObject;
    }
}
