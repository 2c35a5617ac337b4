/*
 * Drives hint, mission message and intro components through player or crate contacts, key taps and
 * 0.1 s frames. It then checks what Host recorded as drawn, loaded or destroyed. Say sets the text
 * a hint shows, and At turns a drawn label into a position. Each timing check brackets an expiry
 * between two frames 0.1 s apart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J14 to J16: hints, mission messages and the intro.</summary>
public class HintTests : Stage
{
    /// <summary>
    /// Sets the public ThingToSay field by reflection, so one helper serves every hint type; a type
    /// without that field makes GetField return null and the SetValue call throw.
    /// </summary>
    static T Say<T>(string text) where T : MonoBehaviour, new()
    {
        T hint = Area<T>();
        typeof(T).GetField("ThingToSay").SetValue(hint, text);
        return hint;
    }

    static Vector3 At(string text)
    {
        // Single throws unless exactly one drawn label has this text, so a missing or doubled
        // label fails here; only the rect's corner is kept, for a one-line position compare.
        Rect r = Host.Drawn.Single(d => d.text == text).rect;
        return new Vector3(r.x, r.y, 0);
    }

    [Fact]
    public void AreaHintsShowWhileInsideAndGoOnTheirTimers()
    {
        GameObject player = Player();
        CornerHint corner = Say<CornerHint>("corner");
        CenterExitHint exit = Say<CenterExitHint>("exit");
        TimedCornerHint timed = Say<TimedCornerHint>("timed");
        CrouchHint crouch = Say<CrouchHint>("crouch");
        BinocularsHint binoculars = Area<BinocularsHint>();
        TimedMessage message = Add<TimedMessage>();
        (exit.DestroyWhenExit, crouch.DelayTime, message.ThingToSay) = (true, 5, "message");
        Host.Frame(0.1f);
        Assert.Equal(new Vector3(960, 864, 0), At("message"));
        foreach (MonoBehaviour hint in new MonoBehaviour[] { corner, exit, timed, crouch, binoculars }) Host.Touch(player, hint.gameObject);
        Host.Frame(0.1f);
        // Corner hints sit at x 1920 / 4.5, about 426.7, and y 1060, while centre hints share the
        // timed message's 960, 864.
        Assert.Equal(new Vector3(1920 / 4.5f, 1060, 0), At("corner"));
        Assert.Equal(new Vector3(1920 / 4.5f, 1060, 0), At("timed"));
        Assert.Equal(new Vector3(960, 864, 0), At("exit"));
        Assert.Equal(new Vector3(960, 864, 0), At("crouch"));
        Host.Part(player, corner.gameObject);
        Host.Part(player, exit.gameObject);
        Tap(KeyCode.B);
        Host.Frame(0.1f);
        Assert.False(Shows("corner") || Shows("exit"));
        Run(0.2f);
        // A destroyed Unity Object converts to false, so this checks that the B tap, 0.3 s of
        // frames earlier, removed the binoculars hint.
        Assert.False(binoculars);
        Assert.True(corner && timed);
        Run(2.8f);
        Assert.False(timed);
        Run(1.5f);
        Assert.False(Shows("message"));
        Assert.True(crouch);
        Run(0.6f);
        // Crouch is alive 4.7 s after contact and gone by 5.3 s, around its DelayTime of 5.
        Assert.False(crouch);
        Run(4.7f);
        // Exit was left 9.9 s ago and still exists; at 10.0 s DestroyWhenExit removes it, while
        // corner, also left, is kept.
        Assert.True(exit);
        Run(0.1f);
        Assert.False(exit);
        Assert.True(corner);
    }

    [Fact]
    public void HintsIgnoreWhatIsNotThePlayer()
    {
        // An untagged crate starts nothing: after 4 s no label is drawn and no hint is destroyed,
        // not even binoculars by the B tap.
        GameObject crate = Thing("crate");
        MonoBehaviour[] hints = { Say<CornerHint>("corner"), Say<CenterExitHint>("exit"), Say<CenterTimedHint>("centre"), Say<TimedCornerHint>("timed"), Say<CrouchHint>("crouch"), Area<BinocularsHint>() };
        Host.Frame(0.1f);
        foreach (MonoBehaviour hint in hints) Host.Touch(crate, hint.gameObject);
        Tap(KeyCode.B);
        Run(4);
        Assert.Empty(Host.Drawn);
        Assert.All(hints, hint => Assert.True(hint));
    }

    [Fact]
    public void MissionMessagesFollowThePlayerTheObjectivesAndTheDriver()
    {
        GameObject player = Player();
        MessageTrigger trigger = Say<MessageTrigger>("go on");
        MissionMessage mission = Say<MissionMessage>("all found");
        TruckDriverMessage truck = Add<TruckDriverMessage>();
        (trigger.DestroyWhenExit, truck.ThingToSay, truck.ThingToSay2) = (true, "find", "the driver");
        // With the driver inactive, the truck message shows both lines and turns its waypoint on
        // in the first frame, before any contact.
        truck.TruckDriver.active = false;
        Host.Frame(0.1f);
        Assert.False(trigger.NextPoint.active);
        Assert.True(Shows("find") && Shows("the driver") && truck.NextPoint.active);
        Host.Touch(player, trigger.gameObject);
        Host.Touch(player, mission.gameObject);
        mission.Ammo.active = false;
        Host.Frame(0.1f);
        Assert.True(Shows("go on") && trigger.NextPoint.active);
        mission.C4.active = false;
        Host.Part(player, trigger.gameObject);
        // The objective message waits until both Ammo and C4 are inactive, then appears between
        // 0.9 and 1.1 s later.
        Run(0.9f);
        Assert.False(Shows("all found"));
        Run(0.2f);
        Assert.True(Shows("all found"));
        truck.TruckDriver.active = true;
        Run(8.9f);
        Assert.False(Shows("find") || truck.NextPoint.active);
        // The trigger was left 10.0 s ago and is gone, while the mission message lasts until about
        // 11 s after its last condition was met.
        Assert.False(trigger);
        Assert.True(mission);
        Run(1.1f);
        Assert.False(mission);
    }

    [Fact]
    public void MissionMessagesIgnoreWhatIsNotThePlayer()
    {
        MessageTrigger trigger = Say<MessageTrigger>("go on");
        MissionMessage mission = Say<MissionMessage>("all found");
        mission.Ammo.active = mission.C4.active = false;
        Host.Frame(0.1f);
        Host.Touch(Thing("crate"), trigger.gameObject);
        Host.Touch(Thing("crate"), mission.gameObject);
        Run(2);
        Assert.Empty(Host.Drawn);
        Assert.False(trigger.NextPoint.active);
    }

    static IntroMessageController Intro()
    {
        IntroMessageController intro = Add<IntroMessageController>();
        (intro.CutTime, intro.TransitionTime, intro.LoadLevelNumber, intro.ThingToSay) = (2, 5, 3, "Welcome");
        return intro;
    }

    [Fact]
    public void IntroShowsItsMessageThenLoadsTheLevel()
    {
        // Welcome shows from 2.1 s, just past CutTime 2, and is hidden by 3.1 s; level 3 loads at
        // 5.1 s, just past TransitionTime 5.
        Intro();
        Run(2);
        Assert.False(Shows("Welcome"));
        Run(0.1f);
        Assert.True(Shows("Welcome"));
        Run(1);
        Assert.False(Shows("Welcome"));
        Run(1.9f);
        Assert.Empty(Host.Loaded);
        Run(0.1f);
        Assert.Equal(3, Host.Loaded[0]);
    }

    [Fact]
    public void IntroDoesNotLoadOnceSpaceWasPressedDuringItsMessage()
    {
        Intro();
        Tap(KeyCode.Space);
        // This second tap falls at 2.5 s, inside the 2.1 to 3.1 s window when Welcome shows, and
        // nothing loads through 7.5 s.
        Run(2.5f);
        Tap(KeyCode.Space);
        Run(5);
        Assert.Empty(Host.Loaded);
    }
}
