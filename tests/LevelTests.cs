/*
 * Plays the example level as a player would and checks positions, health, weapons and enemies
 * against the scripts' own public numbers. Each test starts with Level.Load, which queues scene 0
 * and runs a zero-length frame whose end rebuilds the scene, so the new scripts' Start runs in the
 * first played frame. Every played frame lasts 1/60 s, so N frames are N/60 seconds. Time, input,
 * cursor and scene state are static and shared by all tests, which is why they run one at a time.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // One engine, one scene

// Each test loads the example's level and plays it with input, as a player would
public class LevelTests
{
    /// <summary>
    /// These re-read Level.player on each use, so after a scene reload they point at the new
    /// player.
    /// </summary>
    static Transform player => Level.player.transform;
    static HealthManager health => Level.player.GetComponent<HealthManager>();
    static PlayerMovement movement => Level.player.GetComponent<PlayerMovement>();
    static T Find<T>() where T : Object => Object.FindFirstObjectByType<T>();

    [Fact]
    public void PlayerWalksSprintsJumpsAndLooks()
    {
        // Cursor state is static and survives Level.Load, so it is reset first to show that
        // playing is what locks it.
        Cursor.lockState = CursorLockMode.None;
        Level.Load();
        // Axes are raw, so 60 frames at Vertical=1 are one second at walkSpeed and z ends at
        // walkSpeed.
        Level.Play("60* Vertical=1");
        Assert.Equal(movement.walkSpeed, player.position.z, 3);
        Assert.True(Cursor.lockState == CursorLockMode.Locked && !Cursor.visible);
        Level.Play("30* Horizontal=1, LeftShift");
        // 30 frames are half a second of sprinting along x.
        Assert.Equal(movement.sprintSpeed / 2, player.position.x, 3);
        Level.Play("Jump");
        float jumped = player.position.y;
        // One jump frame: the jump speed less one frame of gravity (9.81/60 ≈ 0.1635), times 1/60
        // s.
        Assert.Equal((movement.walkJumpSpeed + Physics.gravity.y / 60) / 60, jumped, 4);
        Level.Play("60*");
        // The stub controller clamps y to the floor, so a second of falling ends at exactly 0.
        Assert.Equal(0, player.position.y);
        Level.Play("LeftShift, Jump");
        Assert.Equal(jumped, player.position.y, 4); // Sprinting doesn't change the jump
        Level.Play("90* Mouse X=1");
        // After 90 frames of Mouse X=1 the player faces +x, a quarter turn from the start.
        Assert.Equal(1, player.forward.x, 3);
        Level.Play("60* Mouse Y=1");
        // The camera's pitch is held at lookXLimit degrees, so its forward's height is the sine of
        // that angle.
        Assert.Equal(MathF.Sin(movement.lookXLimit * MathF.PI / 180), Level.player.GetComponentInChildren<Camera>().transform.forward.y, 3);
    }

    [Fact]
    public void JumpPadSendsThePlayerUpWhenWalkedOntoOrEnteredInTheAir()
    {
        Level.Load();
        Level.Play("56* Horizontal=1");
        // The pad at x = 6 is 2 wide and the player 1, so their boxes overlap once x passes 4.5;
        // the height then is one frame's rise at boostedJump.
        Assert.Equal(movement.boostedJump / 60, player.position.y, 1);
        Level.Load();
        Level.Play("24* Horizontal=1");
        // Jumps after 24 frames of walking, so the pad is reached while in the air.
        Level.Play("Horizontal=1, Jump");
        Level.Play("30* Horizontal=1");
        float y = player.position.y;
        // An empty line is one frame with no input; the rise over it is one frame at boostedJump.
        Level.Play("");
        Assert.Equal(movement.boostedJump / 60, player.position.y - y, 1);
    }

    [Fact]
    public void PlatformCarriesThePlayerFromAToBAndBack()
    {
        Level.Load();
        Transform platform = Level.platform.transform;
        movement.isOnElevator = true;
        // The trigger zone is the platform's child at z = −6, 2 deep, so walking back enters it
        // once z < −4.5.
        Level.Play("60* Vertical=-1");
        Assert.Same(platform, player.parent);
        float start = platform.position.z, offset = player.position.z - start;
        Level.Play("150*");
        // 5 units in 150 frames, 2.5 s, is 2 units a second.
        Assert.Equal(start - 5, platform.position.z, 2);
        Assert.Equal(offset, player.position.z - platform.position.z, 2);
        Level.Play("240*");
        // At that speed 240 frames are 8 more units, more than remain from start − 5 to B at −16,
        // so the platform has turned back toward A.
        Assert.Equal(-12.83f, platform.position.z, 1);
        Level.Play("30* Horizontal=1");
        // Strafing for 30 frames leaves the zone, which unparents the player and clears the flag.
        Assert.True(player.parent == null && !movement.isOnElevator);
        float stopped = platform.position.z;
        Level.Play("60*");
        // With no rider the platform stays put for a full second.
        Assert.Equal(stopped, platform.position.z);
    }

    [Fact]
    public void CheckpointBecomesTheRespawnPoint()
    {
        Level.Load();
        // Walks left over the checkpoint at x = −6, then forward off it, so the respawn lands
        // there only if the touch was kept.
        Level.Play("72* Horizontal=-1");
        Level.Play("30* Vertical=1");
        Level.player.GetComponent<RespawnManager>().Respawn();
        Assert.Equal(Find<Checkpoint>().transform.position, player.position);
    }

    [Fact]
    public void DamageKillsRespawnsAndRestartsAfterThreeDeaths()
    {
        Level.Load();
        Level.Play("30* Vertical=1");
        health.takeDamage(30);
        // 30 of 100 health leaves 70, a fill of 0.7.
        Assert.Equal(0.7f, health.healthImage.fillAmount, 3);
        health.takeDamage(500);
        Assert.True(health.currentHealth == 0 && health.healthImage.fillAmount == 0);
        // One frame later the player is back at the origin with full health.
        Level.Play("");
        Assert.Equal(Vector3.zero, player.position);
        Assert.True(health.currentHealth == health.maxHealth && health.healthImage.fillAmount == 1);
        Assert.Equal(1, health.deathCount);
        GameObject before = Level.player;
        // Before each of three more deaths the player is still the same object; after the fourth
        // death in all, the scene reloads with a new player whose count is zero.
        for (int deaths = 2; deaths <= 4; deaths++)
        {
            Assert.Same(before, Level.player);
            health.takeDamage(500);
            Level.Play("");
        }
        Assert.NotSame(before, Level.player);
        Assert.Equal(0, health.deathCount);
    }

    [Fact]
    public void HealthPackageHealsOnlyThePlayerAndNeverAboveMax()
    {
        Level.Load();
        HealthPackage package = Find<HealthPackage>();
        // Putting the enemy on the package shows that a non-player touch leaves it in place.
        Find<EnemyHealth>().transform.position = package.transform.position;
        Level.Play("");
        Assert.Same(package, Find<HealthPackage>());
        health.takeDamage(40);
        Level.Play("72* Horizontal=-1");
        Level.Play("36* Vertical=-1");
        // 40 damage leaves 60, and the walk left then back reaches the package at (−6, 0, −3).
        Assert.Equal(60 + package.healAmount, health.currentHealth);
        Assert.Null(Find<HealthPackage>());
        Level.Load();
        Level.Play("72* Horizontal=-1");
        Level.Play("36* Vertical=-1");
        // At full health the package adds nothing above maxHealth.
        Assert.Equal(health.maxHealth, health.currentHealth);
    }

    [Fact]
    public void PickingUpAGunPutsItInHandAndShowsTheCrosshair()
    {
        Level.Load();
        GameObject gun = Level.pistol;
        Vector3 smgOffset = Level.smg.GetComponent<GunCollect>().smgOffset;
        Level.Play("60* Fire1");
        // Before pickup, one second of spin turns the gun rotationSpeed degrees, and Fire1 does
        // not fire it.
        Assert.Equal(MathF.Sin(gun.GetComponent<GunSpin>().rotationSpeed * MathF.PI / 180), gun.transform.forward.x, 2);
        Assert.False(gun.GetComponent<ParticleSystem>().isPlaying);
        Level.Play("60* Vertical=1");
        // Walking forward touches the pistol at z = 4; it then sits at the hand's origin with its
        // spin, collider and Rigidbody gone.
        Assert.True(gun.transform.parent.name == "Hand" && gun.transform.localPosition == Vector3.zero);
        Assert.False(gun.GetComponent<GunSpin>().enabled || gun.GetComponent<Collider>().enabled);
        Assert.Null(gun.GetComponent<Rigidbody>());
        Assert.True(gun.GetComponent<Shooting>().isEquipped && gun.activeSelf);
        Assert.Equal(new[] { gun }, Level.player.GetComponent<WeaponInventory>().weaponList);
        Assert.True(Find<CrosshairManager>().crosshairImage.enabled);
        Level.Play("30* Horizontal=1");
        // Strafing right picks up the SMG at (2, 0, 5); == compares with the 1e-5 tolerance, not
        // exactly.
        Assert.True(smgOffset == Level.smg.transform.localPosition);
    }

    [Fact]
    public void ScrollWheelAndNumberKeysSwitchWeapons()
    {
        Level.Load();
        Level.Play("60* Vertical=1");
        Level.Play("30* Horizontal=1");
        // Each entry is one frame: two scrolls up wrap back to the pistol, a scroll down wraps to
        // the SMG, and keys 1 and 2 pick directly.
        foreach ((string input, bool smg) in new[] {
            ("Mouse ScrollWheel=0.1", true), ("Mouse ScrollWheel=0.1", false), ("Mouse ScrollWheel=-0.1", true), ("1", false), ("2", true) })
        {
            Level.Play(input);
            Assert.True(Level.smg.activeSelf == smg && Level.pistol.activeSelf == !smg);
        }
    }

    [Fact]
    public void GunsShootAtTheirRateAndDamageEnemyAndBoss()
    {
        Level.Load();
        Level.Play("60* Vertical=1");
        Shooting pistol = Level.pistol.GetComponent<Shooting>();
        EnemyHealth enemy = Find<EnemyHealth>();
        // The camera is 0.6 above the floor and the enemy's box spans y 0 to 2 at x 0, so a level
        // shot hits it; 30 held frames land exactly one hit.
        Level.Play("30* Fire1");
        Assert.Equal(50 - pistol.pistolDamage, enemy.health);
        Assert.True(pistol.muzzleFlash.isPlaying && pistol.gunAudio.isPlaying);
        Level.Play("2* Fire1");
        Assert.Equal(50 - 2 * pistol.pistolDamage, enemy.health);
        Level.Play("120* Fire1");
        Assert.Null(Find<EnemyHealth>());

        Level.Play("30* Horizontal=1");
        Shooting smg = Level.smg.GetComponent<Shooting>();
        Enemy2Health boss = Find<Enemy2Health>();
        // Key 2 switches to the SMG with Fire1 held in the same frame.
        Level.Play("2, Fire1");
        Level.Play("6* Fire1");
        // Seven held frames give one SMG hit and two more give a second.
        Assert.Equal(150 - smg.smgDamage, boss.health);
        Level.Play("2* Fire1");
        Assert.Equal(150 - 2 * smg.smgDamage, boss.health);
        Level.Play("300* Fire1");
        Assert.Null(Find<Enemy2Health>());
    }

    [Fact]
    public void GunnerFacesThePlayerInSightAndShootsAfterItsDelay()
    {
        Level.Load();
        EnemyShootingScript gunner = Find<EnemyShootingScript>();
        Level.Play("180* Horizontal=-1");
        Level.Play("120*");
        // The wall at x = −25 spans z −2 to 2 and is on the Default layer of the gunner's mask, so
        // it blocks the sight line while the player is at z = 0.
        Assert.Equal(100, health.currentHealth); // Behind the wall
        player.position = new Vector3(-15, 0, 6);
        Level.Play("90*");
        Assert.Equal(100, health.currentHealth);
        // The gunner turns only about the vertical axis: its forward drops the height gap between
        // its y of 1 and the player's 0.
        Assert.True(new Vector3(25, 0, 6).normalized == gunner.transform.forward);
        Level.Play("2*");
        Assert.Equal(100 - gunner.damage, health.currentHealth);
        Assert.True(gunner.muzzleFlash.isPlaying);
        Level.Play("61*");
        Assert.Equal(100 - 2 * gunner.damage, health.currentHealth);
        player.position = new Vector3(-15, 0, 0);
        Level.Play("");
        player.position = new Vector3(-15, 0, 6);
        Level.Play("80*");
        Assert.Equal(100 - 2 * gunner.damage, health.currentHealth); // The wait starts over
        player.position = new Vector3(-5, 0, 6);
        // Here the player is about 35.5 units from the gunner's centre, against 25.7 at the spot
        // where it fired.
        Level.Play("200*");
        Assert.Equal(100 - 2 * gunner.damage, health.currentHealth); // Out of range
    }
}
