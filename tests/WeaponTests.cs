using UnityEngine;
using Xunit;

/// <summary>J8 to J11 and J25: the guns, the rockets and the scope.</summary>
public class WeaponTests : Stage
{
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
        Assert.Equal(90, target.CurrentHealth);
        Assert.True(Shows("    59/20"));
        Tap(KeyCode.Alpha3);
        Host.Frame(0.1f);
        Assert.False(gun.AxeWeapon.active);
        Host.Touch(gun.gameObject, Thing("axe", "Axe Ammo"));
        Host.Touch(gun.gameObject, Thing("c4", "C4Pickup"));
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
        Assert.Equal(2.5f, explosion.position.z, 3);
        Assert.Equal(-1, (explosion.rotation * Vector3.up).z, 3);
        Assert.True(crate.velocity.z < 0);
        Run(0.5f);
        Assert.Null(GameObject.Find("ballExpander"));
        Assert.NotNull(GameObject.Find("explosion"));
        Run(1.5f);
        Assert.Null(GameObject.Find("explosion"));
    }
}
