/*
 * Tests the axeman controller, the objective that waits for four dead axemen, and the enemy
 * animation controller. Each test sets the scene objects' poses or activity, steps time and reads
 * back the animation, the sounds and which objects are active or destroyed.
 */
using UnityEngine;
using Xunit;

/// <summary>J12, J13 and J34: the axemen and the enemies' animation.</summary>
public class EnemyTests : Stage
{
    [Fact]
    public void AxemanFollowsItsJointPlaysItsSoundAndDiesToARifleHit()
    {
        AxemanController axeman = Add<AxemanController>();
        axeman.Axeman.AddComponent<Animation>();
        axeman.SoundCooler = 1;
        axeman.jointPos.transform.position = new Vector3(1, 2, 3);
        axeman.jointPos.transform.rotation = Quaternion.Euler(0, 120, 0);
        axeman.Axeman.transform.position = new Vector3(7, 0, 0);
        Run(0.5f);
        // Facing (0.5, 0, 0.866) is a yaw of 30 degrees, 90 less than the joint's 120. The z of 3
        // shows that the position follows the joint.
        Assert.True(Vector3.Distance(new Vector3(0.5f, 0, 0.866f), axeman.transform.rotation * Vector3.forward) < 0.01f);
        Assert.Equal(3, axeman.transform.position.z);
        // After 0.5 s, no animation has started yet.
        Assert.Null(axeman.Axeman.animation.playing);
        Run(1.6f);
        Assert.Equal("Token", axeman.Axeman.animation.playing);
        // By 2.1 s, Token is playing and the axe sound has played twice, with SoundCooler at 1.
        Assert.Equal(new[] { "AxeSound", "AxeSound" }, Host.Played);
        axeman.gameObject.SendMessage("ApplyDamageBulb", true);
        Host.Frame(0.1f);
        Assert.False(axeman.active);
        Assert.True(axeman.DeadAxeman.active);
        Assert.Equal(7, axeman.DeadAxeman.transform.position.x);
        // A rifle hit turns the controller off and shows the dead body where the Axeman stood (x =
        // 7). It also destroys the Axeman, which then converts to false.
        Assert.False(axeman.Axeman);
        AxemanController other = Add<AxemanController>(); // killed by a contact: shown at its own pose, then off
        Animation body = other.Axeman.AddComponent<Animation>();
        other.jointPos.transform.position = new Vector3(4, 0, 0);
        Host.Frame(0.1f);
        Hit(other.gameObject, "MeleeAttacker");
        Run(1);
        Assert.False(other.active || other.Axeman);
        // This dead body is placed at the joint's x of 4, not at the Axeman's position.
        Assert.Equal(4, other.DeadAxeman.transform.position.x);
        // The live body's animation is stopped.
        Assert.Null(body.playing);
    }

    [Fact]
    public void ObjectiveShowsItsLinesAndNextPointOnceAllFourAxemenAreDead()
    {
        AxeCutterObjective objective = Add<AxeCutterObjective>();
        (objective.ThingToSay, objective.ThingToSay2) = ("Axemen down", "Go on");
        GameObject[] dead = { objective.AxeCutterDead1, objective.AxeCutterDead2, objective.AxeCutterDead3, objective.AxeCutterDead4 };
        // All four dead bodies start hidden; each body that is shown counts as one axeman down.
        foreach (GameObject axeman in dead) axeman.active = false;
        Host.Frame(0.1f);
        Assert.False(objective.NextPoint.active);
        for (int i = 0; i < 3; i++) dead[i].active = true;
        Host.Frame(0.1f);
        // With three of four shown, neither the next point nor the first line appears.
        Assert.False(objective.NextPoint.active || Shows("Axemen down"));
        dead[3].active = true;
        Run(5);
        Assert.True(Shows("Axemen down") && Shows("Go on") && objective.NextPoint.active);
        Run(0.1f);
        // A moment after everything is shown, the objective removes itself.
        Assert.False(objective);
    }

    [Fact]
    public void EnemyAnimationLoopsIdlesAndRunsAboveTheMinimumSpeed()
    {
        GameObject model = Thing("EnemyDeadableEdit");
        Animation animation = model.AddComponent<Animation>();
        animation.Play("EnemyWalk");
        // The controller goes on the model itself, next to the Animation it drives.
        EnemyAnimationController controller = Add<EnemyAnimationController>(model);
        Host.Frame(0.1f);
        Assert.Equal((WrapMode.Loop, WrapMode.Once), (animation.wrapMode, animation["EnemyShoot"].wrapMode));
        Assert.Equal(-1, animation["EnemyRun"].layer);
        Assert.Equal(0, animation["EnemyShoot"].layer);
        // Start sets looping as the default and a single play for shoot, puts run on layer -1 and
        // shoot on layer 0, and stops the walk started above.
        Assert.Null(animation.playing);
        controller.gameObject.SendMessage("SetSpeed", 1);
        Assert.Equal("EnemyIdle", animation.playing);
        controller.gameObject.SendMessage("SetSpeed", 1.1f);
        // A speed of 1 does not pass the minimum and gives idle, while 1.1 runs, so the cut-off
        // lies between the two.
        Assert.Equal("EnemyRun", animation.playing);
    }
}
