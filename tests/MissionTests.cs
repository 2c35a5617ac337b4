/*
 * Checks waypoint activators, mission end triggers, the bomb timer, movie cutscenes and ghost
 * areas. Add and Area fill each unset GameObject field with a blank object named after the field.
 * A test therefore meets or breaks a condition by switching those objects off or on. It then reads
 * active flags, destroyed components, Host.Drawn, Host.Loaded and Host.Played after 0.1 s frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J18 to J23: waypoints, mission ends, the bomb timer, cutscenes and the ghosts.</summary>
public class MissionTests : Stage
{
    [Fact]
    public void WaypointsAppearWhenTheirConditionsHoldAndWhenReached()
    {
        MissionPointActivator next = Add<MissionPointActivator>();
        PreviousMissionPointActivator after = Add<PreviousMissionPointActivator>();
        MissionPointerDestroy destroy = Area<MissionPointerDestroy>();
        MissionPointerSwitch turnOff = Area<MissionPointerSwitch>();
        next.missionPoint.active = false;
        // next waits on Ammo and C4, and after also waits on MissionPointPrev; leaving one
        // condition active in each keeps every waypoint off in the first frame.
        next.Ammo.active = after.Ammo.active = after.C4.active = false;
        Host.Frame(0.1f);
        Assert.False(next.missionPoint.active || after.missionPoint.active || destroy.nextPoint.active || turnOff.nextPoint.active);
        next.C4.active = false;
        after.MissionPointPrev.active = false;
        Host.Frame(0.1f);
        Assert.True(next.missionPoint.active && after.missionPoint.active);
        // Both activators destroy themselves in the same frame that turns their waypoint on.
        Assert.False(next || after);
        Host.Touch(Player(), destroy.gameObject);
        Host.Touch(Player(), turnOff.gameObject);
        Run(0.2f);
        Assert.True(destroy.nextPoint.active && turnOff.nextPoint.active);
        // 0.2 s after the player enters, both next waypoints are on; by 0.4 s the destroy area is
        // gone, while the switch area only turns its own object off.
        Assert.True(destroy && turnOff.active);
        Run(0.2f);
        Assert.False(destroy || turnOff.active);
        Assert.True(turnOff);
    }

    [Fact]
    public void WaypointDistancesAreLabelledOnlyInFrontOfTheCamera()
    {
        missionPoints2 view = Add<missionPoints2>();
        view.gameObject.AddComponent<Camera>();
        Thing("ahead", "MissionPointer", x: 0, z: 30);
        Thing("behind", "MissionPointer", z: -12);
        Host.Frame(0.1f);
        Drawing label = Assert.Single(Host.Drawn);
        // Only the pointer at z 30, in front of the camera, is labelled; the one at z -12 gets
        // none. The 20-pixel box at 950, 530 is centred on 960, 540, the middle of a 1920 by 1080
        // screen, where a point straight ahead projects.
        Assert.Equal(("25m", new Rect(950, 530, 20, 20)), (label.text, label.rect));
    }

    [Fact]
    public void MissionEndsShowTheLabelAndLoadTheirLevel()
    {
        GameObject crate = Thing("crate");
        foreach (GameObject end in new[] { Area<Mission1EndTrigger>().gameObject, Area<Mission2EndTrigger>().gameObject, Area<Mission3EndTrigger>().gameObject, Area<Mission4EndTrigger>().gameObject })
            Host.Touch(crate, end);
        MissionComplete complete = Area<MissionComplete>();
        (complete.LoadMissionNumber, complete.delayTime) = (8, 2);
        Host.Touch(crate, complete.gameObject);
        Host.Frame(0.1f);
        // Unlike MissionEndTriggers, these five ends react to a crate, and each draws one Mission
        // Complete label.
        Assert.Equal(5, Host.Drawn.Count(d => d.text == "Mission Complete"));
        Run(1.9f);
        Assert.Equal(new[] { 8 }, Host.Loaded);
        Run(1);
        // MissionComplete loads 8 once its delayTime of 2 has passed; the four numbered ends load
        // their levels between 2.0 and 3.0 s, in the order they were created.
        Assert.Equal(new[] { 8, 4, 6, 9, 11 }, Host.Loaded);
    }

    [Fact]
    public void MissionEndTriggersCountsOnlyThePlayer()
    {
        MissionEndTriggers end = Area<MissionEndTriggers>();
        end.LoadLevelNumber = 12;
        Host.Touch(Thing("crate"), end.gameObject);
        Run(4);
        Assert.Empty(Host.Drawn);
        Host.Touch(Player(), end.gameObject);
        Host.Frame(0.1f);
        // Only the player starts it: a 1 by 1 rect at 960, 864 in the MissionCompleteGUI style,
        // then level 12 between 2.9 and 3.0 s after entry.
        Assert.Contains(new Drawing(new Rect(960, 864, 1, 1), "Mission Complete", null, end.MissionCompleteGUI, 1), Host.Drawn);
        Run(2.8f);
        Assert.Empty(Host.Loaded);
        Run(0.1f);
        Assert.Equal(new[] { 12 }, Host.Loaded);
    }

    [Fact]
    public void BombTimerCountsDownThenBlowsUpThePlayerAndTheTruck()
    {
        MissionTimer timer = Add<MissionTimer>();
        timer.pastTime = 2;
        timer.TruckDriver.active = false;
        timer.Player.transform.position = new Vector3(1, 0, 0);
        timer.Truck.transform.position = new Vector3(2, 0, 0);
        // Counting down from pastTime 2, one 0.1 s frame leaves 1.9, which is shown as 1 second.
        Host.Frame(0.1f);
        Assert.Equal("Time Remaining: 1 seconds", timer.guiTime.text);
        Assert.Equal(432, timer.guiTime.pixelOffset.y);
        Assert.False(timer.TargetMissionPoint.active || timer.Explosion.active);
        timer.TruckDriver.active = true;
        Host.Frame(0.1f);
        Assert.True(timer.TargetMissionPoint.active);
        Run(1.7f);
        Assert.Equal("Time Remaining: 0 seconds", timer.guiTime.text);
        Assert.True(timer);
        // At 1.9 s the text reads 0 and the timer still exists. The frame reaching 2.0 s swaps
        // player and truck for dead copies at their x, 1 and 2. It plays the explosion once and
        // destroys the timer and its message.
        Host.Frame(0.1f);
        Assert.True(timer.Explosion.active && timer.PlayerDead.active && timer.RagdollEyeCamera.active && timer.TruckDead.active);
        Assert.False(timer.Player.active || timer.Truck.active);
        Assert.Equal((1, 2), (timer.PlayerDead.transform.position.x, timer.TruckDead.transform.position.x));
        Assert.Equal(new[] { "ExplosionAudio" }, Host.Played);
        Assert.False(timer || timer.GetToTruckMessage);
    }

    [Fact]
    public void CutscenesFreezeTimeForTheMovieThenMoveOn()
    {
        MovieCutscene cutscene = Area<MovieCutscene>();
        BuildingSwapCutscene swap = Area<BuildingSwapCutscene>();
        cutscene.movie.length = swap.movie.length = 2;
        Host.Frame(0.1f);
        Assert.False(cutscene.audio.enabled || swap.NextPoint.active || swap.TowerMonk.active);
        Host.Touch(Player(), cutscene.gameObject);
        Host.Touch(Player(), swap.gameObject);
        Run(0.2f);
        // timeScale stays 0 while both movies fill the screen, yet the frames still count the 2 s
        // length down, so the swap ends one frame past 2.0 s and restores timeScale to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.True(cutscene.audio.enabled && swap.audio.enabled);
        Assert.Equal(2, Host.Drawn.Count(d => d.texture is MovieTexture && d.rect.Equals(new Rect(0, 0, 1920, 1080))));
        Run(1.8f);
        Assert.Equal(0, Time.timeScale);
        Host.Frame(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(swap || swap.Building1.active);
        Assert.True(swap.Building2.active && swap.NextPoint.active && swap.TowerMonk.active);
        // The plain cutscene outlives the swap by about a second: it is alive at 2.9 s and gone by
        // 3.1 s.
        Run(0.8f);
        Assert.True(cutscene);
        Run(0.2f);
        Assert.False(cutscene);
    }

    [Fact]
    public void GhostAmbushRunsOnAnyEntry()
    {
        GhostEscape escape = Area<GhostEscape>();
        (escape.delayTime, escape.delayTime2) = (2, 3);
        Host.Frame(0.1f);
        Assert.False(escape.Ghost1.active || escape.audio.enabled);
        Host.Touch(Thing("crate"), escape.gameObject);
        Host.Frame(0.1f);
        Assert.True(escape.Ghost1.active && escape.Ghost2.active && escape.Ghost3.active && escape.audio.enabled);
        Assert.False(escape.LightGroup.active);
        Assert.True(Shows("Escape from the area!!!"));
        Run(1.9f);
        // The ghosts are gone by 2.0 s after entry, matching delayTime; the area itself goes
        // between 4.9 and 5.0 s, delayTime plus delayTime2.
        Assert.False(escape.Ghost1 || escape.Ghost2 || escape.Ghost3);
        Run(2.9f);
        Assert.True(escape);
        Run(0.1f);
        Assert.False(escape);
    }

    [Fact]
    public void GhostSoundsAndLightsFollowThePlayer()
    {
        GameObject player = Player();
        GhostSightDetector sight = Area<GhostSightDetector>();
        (sight.Player, sight.AngleSmall, sight.AngleBig) = (player, 80, 100);
        TreeGhostRemover tree = Area<TreeGhostRemover>();
        // Add puts an AudioSource only on the script's own object, so the killer gets one here for
        // its audio check, and the light gets an Animation.
        tree.TreeGhostKiller.AddComponent<AudioSource>();
        TriggerSoundOnce sound = Area<TriggerSoundOnce>();
        sound.soundTime = 2;
        Lighting lighting = Area<Lighting>();
        lighting.Light.AddComponent<Animation>();
        Host.Frame(0.1f);
        Assert.False(sight.audio.enabled || tree.TreeGhostKiller.active || sound.audio.enabled);
        foreach (MonoBehaviour area in new MonoBehaviour[] { sight, tree, sound, lighting }) Host.Touch(player, area.gameObject);
        Host.Frame(0.1f);
        Assert.False(sight.audio.enabled);
        Assert.False(tree.TreeGhost);
        Assert.True(tree.TreeGhostKiller.active && tree.TreeGhostKiller.audio.enabled && sound.audio.enabled);
        // Facing ahead, the sight audio stays off; turned to 90 degrees of yaw, between AngleSmall
        // 80 and AngleBig 100, it comes on within 1.9 s.
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        Run(1.9f);
        Assert.True(sight.audio.enabled && sound);
        Assert.Null(lighting.Light.animation.playing);
        Run(1);
        Assert.False(sound);
        // The sound area lasts its soundTime of 2: it is alive at 2.0 s and gone by 3.0 s. Sun
        // lighting has started by then, and its sound plays only in the next second.
        Assert.Equal("Sun lighting", lighting.Light.animation.playing);
        Assert.Empty(Host.Played);
        Run(1);
        Assert.Equal(new[] { "lightingSound" }, Host.Played);
    }
}
