/*
 * Checks the engine behaviour the scripts depend on, using real game scripts. It covers the order
 * of Main, Start and the first Update, coroutine handlers, Destroy taking effect at the end of the
 * frame, waits frozen by timeScale 0, SendMessageUpwards with a number of another type, and
 * scripts that keep running when a neighbour throws.
 */
using UnityEngine;
using Xunit;

/// <summary>The engine rules that every job rests on, each through real scripts.</summary>
public class EngineTests : Stage
{
    [Fact]
    public void MainThenStartRunOnceBeforeTheFirstUpdate()
    {
        TorchTurnOnMission3 torch = Add<TorchTurnOnMission3>();
        Tap(KeyCode.L); // let go before the first frame: Update sees it after Main turned the torch off
        Host.Frame(0.1f);
        Assert.True(torch.Torch.active);
        Assert.True(torch.TorchOn);
        Add<OpeningSceneDelay>();
        Run(2.9f);
        Assert.Empty(Host.Loaded);
        Run(0.2f);
        Run(5);
        // Nothing is loaded 2.9 s after the delay script starts, level 1 is loaded by 3.1 s, and 5
        // s more add no second load.
        Assert.Equal(new[] { 1 }, Host.Loaded);
    }

    [Fact]
    public void HandlersThatReturnIEnumeratorRunAsCoroutinesAndDestroyWaitsForTheFrameEnd()
    {
        CenterTimedHint hint = Area<CenterTimedHint>();
        CrouchHint privateHandler = Area<CrouchHint>();
        hint.ThingToSay = "Hold C";
        Host.Frame(0.1f);
        Host.Touch(Player(), hint.gameObject);
        Host.Touch(Player(), privateHandler.gameObject);
        Run(2.9f);
        // CrouchHint's handler is private, yet the touch still reaches it.
        Assert.True(privateHandler.TriggerEntered);
        Host.Frame(0.1f); // the wait ends and Destroy is called, yet OnGUI still draws this frame
        Assert.True(Shows("Hold C"));
        Assert.True(hint == null);
        // Once the frame has ended, the destroyed hint compares equal to null and converts to
        // false.
        Assert.False(hint);
    }

    [Fact]
    public void WaitsAndInvokesStandStillWhileTimeScaleIsZero()
    {
        PauseSystem pause = Add<PauseSystem>();
        Add<OpeningSceneDelay>();
        CenterTimedHint hint = Area<CenterTimedHint>();
        Host.Touch(Player(), hint.gameObject);
        Tap(KeyCode.Escape);
        Host.Frame(0.1f);
        Assert.Equal(0, Time.timeScale);
        Run(10);
        Assert.Empty(Host.Loaded);
        // Ten seconds at timeScale 0 neither load the level nor end the hint's wait.
        Assert.True(hint);
        Input.mousePosition = new Vector3(960, 690, 0); // on Resume
        Input.HoldButton(0);
        Host.Frame(0.1f);
        Assert.Equal(1, Time.timeScale);
        Run(3.1f);
        Assert.False(hint);
        // With time running again, 3.1 s more finish both waits.
        Assert.Equal(new[] { 1 }, Host.Loaded);
    }

    [Fact]
    public void SendMessageUpwardsHandsAnIntToAFloatParameter()
    {
        WeaponController rifle = Armed<WeaponController>();
        GameObject target = Thing("target", z: 5);
        GameObject part = Thing("part", z: 5);
        part.transform.parent = target.transform;
        part.AddComponent<Rigidbody>().isKinematic = true;
        AIDamage damage = target.AddComponent<AIDamage>();
        Input.HoldButton(0);
        Host.Frame(0.1f);
        // The shot hits the kinematic child part. The damage goes up to the AIDamage on its
        // parent, and the int lands in a float parameter, taking health from 100 to 90.
        Assert.Equal(90, damage.CurrentHealth);
    }

    [Fact]
    public void AnExceptionInOneScriptDoesNotStopTheOthers()
    {
        GameObject both = Thing("both");
        both.AddComponent<AxemanController>(); // nothing assigned: Start and Update throw
        both.AddComponent<AmmoBox>();
        TorchTurnOnMission3 torch = Add<TorchTurnOnMission3>(both);
        Host.Frame(0.1f);
        Tap(KeyCode.L);
        Host.Frame(0.1f);
        // The L press still reaches the torch on the same object as the scripts that throw.
        Assert.True(torch.Torch.active);
    }
}
