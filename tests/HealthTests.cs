/*
 * Tests the player's and the enemies' health scripts. Each test damages a target by setting
 * health, sending a damage message or faking a tagged contact, then steps time. It then checks the
 * drawn HUD and blood overlay, the alpha and rectangles in Host.Drawn, the levels reloaded or
 * loaded, dead bodies and wrecks put in place, and health regenerating at different frame rates.
 */
using UnityEngine;
using Xunit;

/// <summary>J1 to J7 and J30: the player's and the enemies' health.</summary>
public class HealthTests : Stage
{
    [Fact]
    public void AdvanceHealthRegeneratesFadesTheBloodAndReloadsAtZero()
    {
        AdvanceHealth health = Add<AdvanceHealth>();
        (health.rect1, health.rect2, health.rect3, health.rect4) = (2, 4, 10, 20);
        Application.LoadLevel(5);
        Host.Frame(0.1f);
        // The label rect divides the screen by the four rect values: 1920 / 2 = 960, 1080 / 4 =
        // 270, 1920 / 10 = 192, 1080 / 20 = 54, drawn at an alpha of 0.6.
        Assert.Contains(new Drawing(new Rect(960, 270, 192, 54), "100", null, health.HealthGUI, 0.6f), Host.Drawn);
        health.maxHealth = 20;
        Host.Frame(0.1f);
        Assert.True(Shows("26")); // (int)(0.1 / 0.03) a pass, two passes a frame
        // One frame after the drop, the blood overlay has almost faded in to an alpha of 2.
        Assert.Contains(Host.Drawn, d => d.style == health.BloodSplat && d.alpha > 1.9f);
        Run(1.9f);
        Assert.Contains(Host.Drawn, d => d.style == health.BloodSplat && d.alpha == 2);
        Run(0.3f);
        // The overlay holds at 2 for 2 s after the drop and is fading by 2.3 s.
        Assert.Contains(Host.Drawn, d => d.style == health.BloodSplat && d.alpha < 2);
        Run(5);
        // By 5 s later, it is no longer drawn at all.
        Assert.DoesNotContain(Host.Drawn, d => d.style == health.BloodSplat);
        health.maxHealth = 20; // the second drop fades the overlay in again
        Host.Frame(0.1f);
        Assert.Contains(Host.Drawn, d => d.style == health.BloodSplat && d.alpha == 2);
        health.maxHealth = 0;
        Host.Frame(0.1f);
        // Reaching 0 reloads the level that was loaded, 5.
        Assert.Equal(new[] { 5, 5 }, Host.Loaded);
        int left = health.maxHealth;
        Run(0.1f, 1 / 60f); // under a point a pass at 60 frames a second still adds up
        // Six frames at 60 a second add 6 or 7 points.
        Assert.InRange(health.maxHealth, left + 6, left + 7);
    }

    [Fact]
    public void PlayerBodyIsReplacedOnceHealthIsZeroOrBelow()
    {
        PlayerMainHealth body = Add<PlayerMainHealth>();
        body.deadPos.position = new Vector3(4, 0, 0);
        Host.Prefab(body.DeadBody);
        Host.Frame(0.1f);
        body.CurrentHealth = 5;
        Run(1);
        body.CurrentHealth = -5;
        Run(0.2f);
        Assert.True(body);
        Run(0.2f);
        // Still present 0.2 s after health went below zero, replaced by 0.4 s.
        Assert.False(body);
        // The dead body made from the prefab stands at deadPos.
        Assert.Equal(4, GameObject.Find("DeadBody").transform.position.x);
    }

    [Fact]
    public void PlayerHealthTakesHitsShowsTheHudDiesAtZeroAndRegenerates()
    {
        GameObject player = Player();
        PlayerHealth health = Add<PlayerHealth>(player);
        health.FpsRagdollPosition.transform.position = new Vector3(3, 0, 0);
        Host.Frame(0.1f);
        // The HUD shows health with four leading spaces in a 100 by 30 box at (30, 30).
        Assert.Contains(new Drawing(new Rect(30, 30, 100, 30), "    100", null, health.HealthGUI, 0.6f), Host.Drawn);
        Assert.Contains(Host.Drawn, d => d.style == health.MinimapHealth1);
        Hit(player, "EneBullet", "EneBullet", "DeadZone", "BombKiller(Big)", "BombKiller(Small)", "TruckBallExpander");
        Host.Frame(0.1f);
        // The six contacts together cost 60, leaving 40, and the minimap health image changes to
        // its fifth stage.
        Assert.True(Shows("    40"));
        Assert.Contains(Host.Drawn, d => d.style == health.MinimapHealth5);
        health.maxHealth = 20;
        Host.Frame(0.1f);
        // The blood overlay covers the whole 1920 by 1080 screen.
        Assert.Contains(Host.Drawn, d => d.style == health.BloodSplat && d.rect.Equals(new Rect(0, 0, 1920, 1080)));
        health.maxHealth = -5;
        Host.Frame(0.1f);
        // Health below zero is shown as 0.
        Assert.True(Shows("    0"));
        Assert.Contains(Host.Drawn, d => d.style == health.MinimapHealth8);
        Assert.True(health.PlayerRagdoll.active && health.RagdollEyeCamera.active);
        Assert.Equal(3, health.PlayerRagdoll.transform.position.x);
        // At death, the ragdoll and its camera come on at FpsRagdollPosition, and the first-person
        // controller goes off.
        Assert.False(health.FpsController.active);
        Run(9.8f);
        Assert.Equal(0, health.maxHealth);
        Run(0.1f);
        // Health stays at 0 for 9.8 s, then is 5 by 9.9 s.
        Assert.Equal(5, health.maxHealth);
        Run(0.5f, 1 / 60f); // under a point a frame at 60 frames a second still adds up
        // Thirty frames at 60 a second add 4 more.
        Assert.Equal(9, health.maxHealth);
    }

    [Fact]
    public void EnemyTakesDamageAndLeavesItsBodyOnTheNextUpdate()
    {
        AIEnemyDamage enemy = Add<AIEnemyDamage>();
        AIEnemyDamage1 other = Add<AIEnemyDamage1>();
        enemy.MaxHealth = 30;
        enemy.dead.position = new Vector3(2, 0, 0);
        Host.Frame(0.1f);
        Assert.False(enemy.deadNewPos.active);
        enemy.gameObject.SendMessage("ApplyDamage", 4.5f);
        Hit(enemy.gameObject, "AccidentBox", "MeleeAttacker");
        Host.Frame(0.1f);
        // The float damage and the two tagged contacts together take the enemy to 3.
        Assert.Equal(3, enemy.CurrentHealth);
        Hit(enemy.gameObject, "Grenade");
        Hit(other.gameObject, "TruckBallExpander");
        // A killing hit does not remove the enemy at once.
        Assert.True(enemy);
        Host.Frame(0.1f);
        Assert.True(enemy.deadNewPos.active && other.deadNewPos.active);
        Assert.Equal(2, enemy.deadNewPos.position.x);
        // On the next frame the dead body stands at dead, and the enemy, its backBox and the other
        // enemy are gone.
        Assert.False(enemy || enemy.backBox || other);
    }

    [Fact]
    public void ContactsWithOtherTagsCostNothing()
    {
        PlayerHealth player = Add<PlayerHealth>(Player());
        AIEnemyDamage enemy = Add<AIEnemyDamage>();
        AIEnemyDamage1 other = Add<AIEnemyDamage1>();
        Host.Frame(0.1f);
        foreach (GameObject target in new[] { player.gameObject, enemy.gameObject, other.gameObject })
            Hit(target, "Enemy", "Untagged", "Player");
        Hit(enemy.gameObject, "TruckBallExpander");
        Host.Frame(0.1f);
        // TruckBallExpander costs AIEnemyDamage nothing, while the other damage script dies from
        // the same tag.
        Assert.Equal((100, 10, 10), (player.maxHealth, enemy.CurrentHealth, other.CurrentHealth));
    }

    [Fact]
    public void DamageReceiverCutsToWholePointsAndGoesAtZero()
    {
        AIDamage target = Add<AIDamage>();
        Host.Frame(0.1f);
        target.gameObject.SendMessage("ApplyDamage", 2.7f);
        Assert.Equal(97, target.CurrentHealth);
        target.gameObject.SendMessage("ApplyDamage", 97);
        Host.Frame(0.1f);
        Assert.False(target);
    }

    [Fact]
    public void WreckReplacesTheEnemyOnceWithItsPartsPosed()
    {
        EnemyCractorDamage enemy = Add<EnemyCractorDamage>();
        enemy.transform.position = new Vector3(1, 0, 0);
        new GameObject("Turret").transform.parent = enemy.transform;
        enemy.transform.Find("Turret").position = new Vector3(1, 2, 0);
        new GameObject("Turret").transform.parent = enemy.deadReplacement;
        Host.Prefab(enemy.deadReplacement.gameObject);
        Host.Frame(0.1f);
        Assert.False(enemy.deadNewPos.active);
        for (int i = 0; i < 4; i++) enemy.gameObject.SendMessage("ApplyDamage", 4);
        // Four hits of 4 kill the enemy, and the death sound plays once.
        Assert.Equal(new[] { "dieSound" }, Host.Played);
        Assert.True(enemy.deadNewPos.active);
        Transform wreck = GameObject.Find("deadReplacement").transform;
        Assert.Equal(1, wreck.position.x);
        // The wreck takes the enemy's position, and its Turret takes the pose of the enemy's
        // Turret.
        Assert.Equal(2, wreck.Find("Turret").position.y);
        Host.Frame(0.1f);
        Assert.False(enemy);
        // Only one wreck is made.
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "deadReplacement");
    }

    [Fact]
    public void ChopperLoadsLevel17ShortlyAfterItsHealthIsGone()
    {
        ChopperHealth chopper = Add<ChopperHealth>();
        Host.Frame(0.1f);
        Hit(chopper.gameObject, "EneBullet", "BombKiller(Small)", "Player");
        chopper.gameObject.SendMessage("ApplyDamageTruck", 40);
        // None of these hits brings the chopper's health to zero; it stands at 250.
        Assert.Equal(250, chopper.maxHealth);
        Hit(chopper.gameObject, "BombKiller(Big)");
        Run(0.4f);
        Assert.Empty(Host.Loaded);
        Run(0.1f);
        // Level 17 loads 0.4 to 0.5 s after the big bomb hit.
        Assert.Equal(17, Host.Loaded[0]);
    }

    [Fact]
    public void DeathScreenPlaysItsSoundAndSpaceRestartsTheLevel()
    {
        LevelRestartAfterDead screen = Add<LevelRestartAfterDead>();
        Application.LoadLevel(7);
        Host.Frame(0.1f);
        // The death sound plays as soon as the screen starts.
        Assert.Equal(new[] { "PlayerDeadSound" }, Host.Played);
        Assert.Contains(Host.Drawn, d => d.style == screen.EndBloodSplat && d.alpha == 1);
        Assert.True(Shows("PRESS SPACE TO RESTART MISSION"));
        Input.Hold(KeyCode.Space);
        Host.Frame(0.1f);
        // Space reloads the level that was loaded, 7.
        Assert.Equal(new[] { 7, 7 }, Host.Loaded);
    }
}
