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
        Assert.Contains(new Drawing(new Rect(960, 270, 192, 54), "100", null, health.HealthGUI, 0.6f), Host.Drawn);
        health.maxHealth = 20;
        Host.Frame(0.1f);
        Assert.True(Shows("23")); // (int)(0.1 / 0.03) a pass
        Assert.Contains(Host.Drawn, d => d.style == health.BloodSplat && d.alpha > 1.9f);
        Run(1.9f);
        Assert.Contains(Host.Drawn, d => d.style == health.BloodSplat && d.alpha == 2);
        Run(0.3f);
        Assert.Contains(Host.Drawn, d => d.style == health.BloodSplat && d.alpha < 2);
        health.maxHealth = 0;
        Host.Frame(0.1f);
        Assert.Equal(new[] { 5, 5 }, Host.Loaded);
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
        Assert.False(body);
        Assert.Equal(4, GameObject.Find("DeadBody").transform.position.x);
    }
}
