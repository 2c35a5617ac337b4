/*
 * Exercises the gun controllers, the rocket and the scope. Armed builds a gun at the origin aiming
 * along z, with the scene objects and prefabs it looks up. Target puts a damageable body in its
 * line. Hit creates tagged objects touching the gun as pickups. Held keys and buttons drive fire,
 * reload and switching across 0.1 s frames. The tests read health, HUD text from Host.Drawn,
 * sounds from Host.Played and animation names from animation.playing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J8 to J11 and J25: the guns, the rockets and the scope.</summary>
public class WeaponTests : Stage
{
    /// <summary>
    /// At the default z of 5 the target lies on the gun's firing line, and its
    /// AIDamage.CurrentHealth records each hit.
    /// </summary>
    static AIDamage Target(string tag = "Enemy", float z = 5)
    {
        GameObject target = Thing("target", tag, z: z);
        target.AddComponent<Rigidbody>().isKinematic = true;
        return target.AddComponent<AIDamage>();
    }

    [Fact]
    public void FinalMissionStartsWithTheRifleAndTakesTheAxeOnlyAfterThePickup()
    {
        RayShootFinalMission gun = Armed<RayShootFinalMission>();
        AIDamage target = Target();
        Host.Frame(0.1f);
        Assert.True(gun.AkWeapon.active);
        Assert.False(gun.AxeWeapon.active);
        Input.HoldButton(0);
        Host.Frame(0.1f);
        Input.LetGoButton(0);
        // One held frame fires one shot: health drops to 90, and the HUD's 60 bullets drop to 59
        // with 20 clips untouched.
        Assert.Equal(90, target.CurrentHealth);
        Assert.True(Shows("    59/20"));
        Input.Hold(KeyCode.R); // held past its 1 s cooler, R starts no second reload
        Run(2);
        Input.LetGo(KeyCode.R);
        Run(3.3f);
        // The reload refills to 60 bullets and spends one clip, 20 to 19.
        Assert.True(Shows("    60/19"));
        Tap(KeyCode.Alpha3);
        Host.Frame(0.1f);
        // Before the Axe Ammo pickup, key 3 switches nothing.
        Assert.False(gun.AxeWeapon.active);
        Hit(gun.gameObject, "Axe Ammo", "C4Pickup");
        Host.Frame(0.1f);
        Assert.True(Shows("Axe Picked up..."));
        Assert.True(Shows("C-4 Picked up..."));
        Assert.Equal(9, gun.C4No);
        Tap(KeyCode.Alpha3);
        Host.Frame(0.1f);
        Assert.True(gun.AxeWeapon.active);
        Assert.False(gun.AkWeapon.active);
        Assert.Equal("AxeIn2", GameObject.Find("AxeNew").animation.playing);
        Input.HoldButton(0);
        Run(0.3f);
        Assert.Equal("AxeShoot2", GameObject.Find("AxeNew").animation.playing);
        Assert.True(gun.AxeAttacker.active);
        // The axe swing plays AxeShoot2 and turns AxeAttacker on, but the target's health stays at
        // 90.
        Assert.Equal(90, target.CurrentHealth);
    }

    [Fact]
    public void EnemyGunFiresOnFAndSpendsAClipOnEachRefill()
    {
        RayShootEnemy gun = Armed<RayShootEnemy>();
        (gun.BulletPerClip, gun.Clips) = (1, 1);
        AIDamage target = Target();
        Host.Frame(0.1f);
        Input.Hold(KeyCode.F);
        Host.Frame(0.1f);
        Assert.Equal(90, target.CurrentHealth);
        Assert.Equal(1, gun.BloodEffect.bursts);
        Assert.True(gun.muzzleFlash.emit && gun.light1.active);
        Host.Frame(0.1f);
        Assert.False(gun.muzzleFlash.emit || gun.light1.active);
        Run(3.4f);
        // With one bullet per clip and one clip, the held F empties the gun, a refill spends the
        // clip, and a second shot lands: 80 health, 0 clips. With no clips left, the next 3.5 s
        // bring no further shot.
        Assert.Equal((80, 0), (target.CurrentHealth, gun.Clips));
        Run(3.5f);
        Assert.Equal((80, 0), (target.CurrentHealth, gun.BulletsLeft));
        Input.Hold(KeyCode.V);
        Host.Frame(0.1f);
        Assert.Equal("MeleeAttack", GameObject.Find("ak").animation.playing);
    }

    static (GameObject, GameObject) Blast()
    {
        GameObject explosion = Thing("explosion");
        explosion.AddComponent<RPGexplosion>();
        GameObject ball = Thing("ballExpander");
        ball.AddComponent<RPGballExpander>();
        Host.Prefab(explosion);
        Host.Prefab(ball);
        return (explosion, ball);
    }

    static RPGunda Rocket(float x)
    {
        RPGunda rocket = Thing("rocket", x: x).AddComponent<RPGunda>();
        rocket.gameObject.AddComponent<Rigidbody>();
        (rocket.explosion, rocket.ballExpander) = Blast();
        return rocket;
    }

    [Fact]
    public void RocketContactPutsTheBlastOnTheSurfaceWhichPushesBodiesThenGoes()
    {
        RPGunda rocket = Rocket(0);
        GameObject wall = Thing("wall", z: 3);
        wall.collider.size = new Vector3(10, 10, 1);
        Rigidbody crate = Thing("crate", z: 1).AddComponent<Rigidbody>();
        Host.Frame(0.1f);
        Host.Touch(rocket.gameObject, wall);
        Host.Frame(0.1f);
        Assert.False(rocket);
        Transform explosion = GameObject.Find("explosion").transform;
        // The wall's collider is 1 deep around z 3, so its near face is at z 2.5; the blast sits
        // there with its up axis along -z, back toward the rocket.
        Assert.Equal(2.5f, explosion.position.z, 3);
        Assert.Equal(-1, (explosion.rotation * Vector3.up).z, 3);
        // The crate at z 1, on the rocket's side of the blast, is pushed away from it toward -z.
        Assert.True(crate.velocity.z < 0);
        Run(0.5f);
        Assert.Null(GameObject.Find("ballExpander"));
        Assert.NotNull(GameObject.Find("explosion"));
        // The ball is gone within 0.6 s of contact, and the explosion within 2.1 s.
        Run(1.5f);
        Assert.Null(GameObject.Find("explosion"));
    }

    [Fact]
    public void RifleFiresEveryCoolerDamagingAndMarkingWhatItHits()
    {
        WeaponController rifle = Armed<WeaponController>();
        AIDamage target = Target();
        ChopperHealth truck = target.gameObject.AddComponent<ChopperHealth>();
        GameObject wall = Thing("wall", "DustEffect", z: 8);
        Host.Frame(0.1f);
        Input.HoldButton(0);
        Host.Frame(0.1f);
        // The target also carries ChopperHealth, so one hit lowers health to 90 and maxHealth to
        // 499; the blood burst lands at z 4.5, half a unit before the target's centre.
        Assert.Equal((90, 499), (target.CurrentHealth, truck.maxHealth));
        Assert.Equal(1, rifle.BloodEffect.bursts);
        Assert.Equal(4.5f, rifle.BloodEffect.transform.position.z);
        Assert.Equal("Gunfire", GameObject.Find("ak").animation.playing);
        Assert.True(rifle.muzzleFlash.emit && rifle.light1.active);
        Host.Frame(0.1f);
        Assert.False(rifle.muzzleFlash.emit || rifle.light1.active);
        Object.Destroy(target.gameObject);
        Run(0.8f);
        // With the target destroyed, the next shot hits the DustEffect wall: one dust burst, blood
        // still at one, two shots within a second of holding fire, and 58 bullets left.
        Assert.Equal((1, 1), (rifle.DustEffect.bursts, rifle.BloodEffect.bursts));
        Assert.True(Shows("    58/20"));
        Assert.Equal(2, Host.Played.Count(c => c == "ShootAudio"));
    }

    [Fact]
    public void EmptyRifleClicksAndReloadsSpendAClipOnlyWhileClipsAreLeft()
    {
        WeaponController rifle = Armed<WeaponController>();
        (rifle.BulletPerClip, rifle.Clips) = (1, 2);
        Host.Frame(0.1f);
        Input.HoldButton(0);
        Host.Frame(0.1f);
        Input.LetGoButton(0);
        Run(3.3f);
        // Emptying the one-bullet clip reloads on its own within 3.3 s and spends a clip, giving
        // 1/1.
        Assert.True(Shows("    1/1"));
        Press(KeyCode.R);
        Run(3.3f);
        Assert.True(Shows("    1/0"));
        Input.HoldButton(0);
        Run(1);
        Input.LetGoButton(0);
        Run(3.4f);
        Press(KeyCode.R);
        Run(3.3f);
        // With no clips left, neither the wait nor R refills the fired round, giving 0/0, and
        // firing then plays the bullet-less click.
        Assert.True(Shows("    0/0"));
        Input.HoldButton(0);
        Host.Frame(0.1f);
        Assert.Equal((2, 2), (Host.Played.Count(c => c == "ShootAudio"), Host.Played.Count(c => c == "ReloadAudio")));
        Assert.Equal("ShootAudioBulletLess", Host.Played.Last());
        Input.LetGoButton(0);
        Hit(rifle.gameObject, "AKAmmo", "AKAmmo");
        Input.Hold(KeyCode.R); // held past its 1 s cooler, R starts no second reload
        Run(2);
        Input.LetGo(KeyCode.R);
        Run(3.3f);
        // Two AKAmmo pickups supply clips again, and a single reload fills the gun back to 1/1.
        Assert.True(Shows("    1/1"));
    }

    [Fact]
    public void RocketLauncherOn2SpawnsAPushedRocketAndReloadsWhileRocketsRemain()
    {
        WeaponController rifle = Armed<WeaponController>();
        Host.Frame(0.1f);
        Tap(KeyCode.Alpha2);
        Run(0.8f);
        Assert.True(rifle.RPG.active);
        Assert.False(rifle.ak.active);
        Input.HoldButton(0);
        Host.Frame(0.1f);
        Input.LetGoButton(0);
        Rigidbody rocket = GameObject.Find("RPGPrefab").rigidbody;
        Assert.Equal(0, rocket.velocity.z);
        Host.Frame(0.1f);
        // The rocket spawns at rest and has 40 along z one frame later, when the HUD's rocket row
        // reads 2.
        Assert.Equal(40, rocket.velocity.z, 3);
        Assert.True(Shows("    2"));
        Run(0.8f);
        Assert.Equal("RPGReload", GameObject.Find("RPGgun").animation.playing);
        Assert.True(rifle.RPGreloading);
        Run(1.3f);
        // The RPG reload is playing 0.9 s after the shot and has ended within 1.3 s more.
        Assert.False(rifle.RPGreloading);
        Tap(KeyCode.Alpha1);
        Run(0.2f);
        Assert.True(rifle.ak.active);
        Assert.False(rifle.RPG.active);
    }

    [Fact]
    public void AxeSwingsOnlyAfterItWasPickedUp()
    {
        WeaponController rifle = Armed<WeaponController>();
        Host.Frame(0.1f);
        Tap(KeyCode.Alpha3);
        Host.Frame(0.1f);
        Assert.False(rifle.Axe.active);
        Hit(rifle.gameObject, "Axe Ammo", "Axe Ammo");
        Tap(KeyCode.Alpha3);
        Host.Frame(0.1f);
        Assert.True(Shows("Axe Picked up...") && Shows("Press '3' to switch to axe..."));
        Assert.True(rifle.Axe.active);
        Assert.False(rifle.ak.active);
        Input.HoldButton(0);
        Host.Frame(0.1f);
        Assert.Equal("AxeShoot", GameObject.Find("AxeGun").animation.playing);
        Assert.False(rifle.AxeAttacker.active);
        Run(0.2f);
        Assert.True(rifle.AxeAttacker.active);
        Run(0.5f);
        Assert.False(rifle.AxeAttacker.active);
        Assert.Equal(60, rifle.BulletsLeft);
        // The attacker comes on between 0.1 and 0.3 s into the swing and is off by 0.8 s. Bullets
        // stay at 60, and the two pickups play AxePickAudio only once.
        Assert.Single(Host.Played, "AxePickAudio");
    }

    [Fact]
    public void MeleeGrenadeC4AndDetonatorKeys()
    {
        WeaponController rifle = Armed<WeaponController>();
        Host.Frame(0.1f);
        KeyCode[] keys = { KeyCode.V, KeyCode.G, KeyCode.T, KeyCode.K };
        foreach (KeyCode key in keys) Input.Hold(key);
        Host.Frame(0.1f);
        foreach (KeyCode key in keys) Input.LetGo(key);
        Assert.Equal("MeleeAttack", GameObject.Find("ak").animation.playing);
        Assert.Equal(40, GameObject.Find("GrenadePrefab").rigidbody.velocity.z, 3);
        Assert.Equal(40, GameObject.Find("C4Prefab").rigidbody.velocity.z, 3);
        // All four keys act in one frame: the melee starts, a grenade and a C4 are each thrown at
        // 40 along z, both counts read 7, and the detonator is out.
        Assert.Equal((7, 7), (rifle.grenadeNo, rifle.C4No));
        Assert.True(rifle.C4Detonator.active);
        Assert.False(rifle.MeleeAttacker.active);
        Run(0.2f);
        Assert.True(rifle.MeleeAttacker.active);
        Run(0.4f);
        Assert.False(rifle.MeleeAttacker.active);
        Assert.True(rifle.C4Detonator.active);
        Run(0.4f);
        // MeleeAttacker is on at 0.3 s and off before 0.7 s, while the detonator stays out until
        // between 0.7 and 1.1 s.
        Assert.False(rifle.C4Detonator.active);
    }

    [Fact]
    public void PickupsFillTheHudRowsAndShowTheirLineForASecond()
    {
        WeaponController rifle = Armed<WeaponController>();
        Host.Frame(0.1f);
        Assert.Equal(new[] { "    8", "    60/20", "    8", "    3" }, Host.Drawn.Select(d => d.text));
        // The four HUD rows are 35 pixels apart.
        Assert.Equal(new float[] { 75, 110, 145, 180 }, Host.Drawn.Select(d => d.rect.y));
        Hit(rifle.gameObject, "Ammo", "AKAmmo", "C4Pickup");
        Host.Frame(0.1f);
        // The rows go 8 to 13, 20 to 26, 8 to 9 and 3 to 7. Only the C4 and Ammo pickups add a
        // line, which is gone after about a second.
        Assert.Equal(new[] { "    13", "    60/26", "    9", "    7", "C-4 Picked up...", "Ammo Picked up..." }, Host.Drawn.Select(d => d.text));
        Run(1);
        Assert.Equal(4, Host.Drawn.Count);
        // The three pickups give two AmmoPickAudio and one C4PickAudio, so AKAmmo plays the same
        // clip as Ammo.
        Assert.Equal(new[] { "AmmoPickAudio", "AmmoPickAudio", "C4PickAudio" }, Host.Played);
    }

    [Fact]
    public void UntouchedRocketBlowsUpWhereItIsAfterFiveSeconds()
    {
        RPGunda rocket = Rocket(6);
        Run(5);
        Assert.True(rocket);
        Run(0.1f);
        // Without contact, the rocket is still there at 5.0 s and gone at 5.1 s, leaving both
        // blast objects at its own x of 6.
        Assert.False(rocket);
        Assert.Equal(6, GameObject.Find("explosion").transform.position.x);
        Assert.Equal(6, GameObject.Find("ballExpander").transform.position.x);
    }

    [Fact]
    public void ScopeZoomsTowardFOVINAndBack()
    {
        ScopeFOV scope = Add<ScopeFOV>();
        Camera camera = scope.CAM.AddComponent<Camera>();
        Host.Frame(0.1f);
        Input.HoldButton(1);
        Host.Frame(0.1f);
        // The three values fit each frame closing half the gap to a target: 60 to 47.5 to 41.25
        // while held, halving the way toward 35, and 50.625 halfway back to 60.
        Assert.Equal(47.5f, camera.fieldOfView, 3);
        Host.Frame(0.1f);
        Assert.Equal(41.25f, camera.fieldOfView, 3);
        Input.LetGoButton(1);
        Host.Frame(0.1f);
        Assert.Equal(50.625f, camera.fieldOfView, 3);
    }
}
