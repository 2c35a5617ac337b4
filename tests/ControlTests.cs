/*
 * Tests the player controls: look, the minimap, the cursor, the pause menu, the torch, saves,
 * ignored collisions, pushing and the ammo box. Each test drives a script through Input keys,
 * mouse buttons and axes, steps time with Host.Frame or Run, then reads the outcome. It checks the
 * script's fields, the GUI calls gathered in Host.Drawn, the levels in Host.Loaded, the sounds in
 * Host.Played, PlayerPrefs and the console. Mouse positions are given in screen space, with y
 * counted up from the bottom, while the GUI rectangles asserted count y down from the top of a
 * 1920 by 1080 screen.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J24, J26 to J29 and J31 to J33: looking, the minimap, the cursor, the pause menu, the torch, saves and pushes.</summary>
public class ControlTests : Stage
{
    [Fact]
    public void MouseLookAddsUpClampsAndTurnsAboutItsAxis()
    {
        FPSmouselook body = Add<FPSmouselook>();
        FPSmouselook head = Add<FPSmouselook>();
        // The body keeps its default axis and turns in yaw from its RotationX; the head is set to
        // pitch, driven by its RotationY.
        head.RotationAxisRotationXY = RotationAxis.MouseY;
        body.maximumX = 30;
        body.transform.localRotation = Quaternion.Euler(0, 90, 0);
        Input.SetAxis("Mouse X", 0.5f);
        Input.SetAxis("Mouse Y", 0.5f);
        Host.Frame(0.1f);
        // An axis of 0.5 over one 0.1 s frame moves the body's angle up by 20, and the head's down
        // by 20.
        Assert.Equal((20, -20), (body.RotationX, head.RotationY));
        Run(0.2f);
        // Another 0.2 s would add 40 to each, but the body stops at the 30 set as maximumX and the
        // head stops at -25.
        Assert.Equal((30, -25), (body.RotationX, head.RotationY));
        // Turned by exactly the clamped angle from the rotation at start.
        Assert.Equal(120, body.transform.localRotation.eulerAngles.y, 3);
        // A pitch of -25 is expected back from eulerAngles as 335, in the 0 to 360 form.
        Assert.Equal(360 - 25, head.transform.localRotation.eulerAngles.x, 3);
        Assert.Equal(-10, FPSmouselook.ClampAngle(-370, -360, 360));
        Assert.Equal(-360, FPSmouselook.ClampAngle(-800, -360, 360));
        // -370 wraps once to -10; -800 wraps once to -440 and is then clamped to -360; 385 wraps
        // to 25, the top of its range.
        Assert.Equal(25, FPSmouselook.ClampAngle(385, -25, 25));
    }

    [Fact]
    public void MinimapTurnsOnAndOffWithM()
    {
        Minimap minimap = Add<Minimap>();
        // Switched off first, so the first frame shows the script turning the minimap camera on.
        minimap.MinimapCam.active = false;
        Host.Frame(0.1f);
        Assert.True(minimap.MinimapCam.active);
        Press(KeyCode.M);
        Assert.False(minimap.MinimapCam.active);
        Press(KeyCode.M);
        // A second M brings the minimap back, and the main camera is on as well.
        Assert.True(minimap.MinimapCam.active && minimap.MainCamera.active);
    }

    [Fact]
    public void MinimapMarksEnemiesInItsBoxAndZoomsWithinItsLimits()
    {
        MinimapCam minimap = Add<MinimapCam>();
        // Looking down on the player at the origin, drawing into a lower-left viewport.
        minimap.gameObject.AddComponent<Camera>().rect = new Rect(0.02f, 0.02f, 0.13f, 0.18f);
        minimap.transform.rotation = Quaternion.Euler(90, 0, 0);
        Thing("beside the player", "Enemy", 5, 0, 5);
        Thing("far off", "Enemy", 200, 0, 0);
        Host.Frame(0.1f);
        // The player pointer sits at fixed fractions of the screen: 1920 / 13.59 is about 141.3
        // across and 1080 / 1.155 is about 935.1 down, at 30 by 30.
        Assert.Contains(Host.Drawn, d => d.texture == minimap.MinimapPointer && d.rect.Equals(new Rect(1920 / 13.59f, 1080 / 1.155f, 30, 30)));
        Assert.Contains(Host.Drawn, d => d.style == minimap.MinimapBorder);
        // Exactly one marker is drawn, for the enemy at (5, 0, 5); the one 200 units off lies
        // outside the box and gets none.
        Drawing marker = Assert.Single(Host.Drawn, d => d.style == minimap.EnemyGUITexture);
        // Both sides are rounded, so only the whole-pixel position 170, 944 is compared.
        Assert.Equal(new Rect(170, 944, 10, 10), new Rect(MathF(marker.rect.x), MathF(marker.rect.y), 10, 10));
        Input.Hold(KeyCode.PageUp);
        Run(2);
        // Two seconds of PageUp raise the camera to 210.37, and two of PageDown bring minimapY to
        // 10.37; the test takes these as the ends of the zoom range.
        Assert.Equal(210.37f, minimap.transform.position.y, 2);
        Input.LetGo(KeyCode.PageUp);
        Input.Hold(KeyCode.PageDown);
        Run(2);
        Assert.Equal(10.37f, minimap.minimapY, 2);
    }

    /// <summary>
    /// Rounds to the nearest whole number; the full name System.MathF is needed because this helper
    /// has the same name.
    /// </summary>
    static float MathF(float f) => System.MathF.Round(f);

    [Fact]
    public void CursorStaysHiddenAndItsImageFollowsTheMouse()
    {
        Add<HideCurser>();
        ShowCurser cursor = Add<ShowCurser>();
        Input.mousePosition = new Vector3(100, 200, 0);
        Host.Frame(0.1f);
        Assert.False(Screen.showCursor);
        // The image's corner is at the mouse, with y flipped from 200 up the screen to 1080 - 200
        // = 880 in GUI space. It is drawn at 50 by 50 with an alpha of 1.
        Assert.Equal(new Drawing(new Rect(100, 880, 50, 50), null, cursor.cursorImage, null, 1), Host.Drawn.Single());
        Screen.showCursor = true;
        Host.Frame(0.1f);
        // The cursor is hidden again on the next frame, not just once at start.
        Assert.False(Screen.showCursor);
    }

    /// <summary>
    /// Presses the left button in the screen's middle column at a GUI y counted from the top.
    /// </summary>
    static void Click(float guiY)
    {
        // Input counts y from the bottom, so a GUI y of 400 becomes a mouse y of 680.
        Input.mousePosition = new Vector3(960, 1080 - guiY, 0);
        // Held for exactly one frame, the frame in which the stub's GUI.Button reports the press.
        // Let go afterwards so that the next Click is a new press.
        Input.HoldButton(0);
        Host.Frame(0.1f);
        Input.LetGoButton(0);
    }

    [Fact]
    public void PauseMenuStopsTimeAndItsButtonsResumeRestartAndExit()
    {
        PauseSystem pause = Add<PauseSystem>();
        Application.LoadLevel(6);
        Tap(KeyCode.Escape);
        Host.Frame(0.1f);
        Assert.Equal(0, Time.timeScale);
        // While paused, the backdrop is drawn first, then the four buttons in this order, then the
        // cursor image, which has no style.
        Assert.Equal(new[] { pause.PauseTexture, pause.ResumeButtonTexture, pause.ExitButtonTexture, pause.RestartButtonTexture, pause.ControlsButtonTexture, null }, Host.Drawn.Select(d => d.style));
        Assert.Equal(pause.cursorImage, Host.Drawn.Last().texture);
        // A GUI y of 400 falls on Resume; EngineTests presses Resume at GUI y 390.
        Click(400);
        Host.Frame(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Host.Drawn);
        Tap(KeyCode.Escape);
        Click(600);
        Host.Frame(0.1f);
        Assert.Empty(Host.Drawn);
        Tap(KeyCode.Escape);
        Click(500);
        Tap(KeyCode.Escape);
        Click(700);
        // The first 6 is the LoadLevel call above; of the four clicks, two load a level, giving
        // another 6 and then a 2.
        Assert.Equal(new[] { 6, 6, 2 }, Host.Loaded);
        // Every one of the four button clicks plays the click sound.
        Assert.Equal(4, Host.Played.Count(c => c == "ButtonClickSound"));
    }

    [Fact]
    public void EscapeWhilePausedDoesNothing()
    {
        Add<PauseSystem>();
        Tap(KeyCode.Escape);
        Host.Frame(0.1f);
        Tap(KeyCode.Escape);
        Host.Frame(0.1f);
        Assert.Equal(0, Time.timeScale);
        // Six drawings: the menu is still up after the second Escape, neither closed nor drawn
        // twice.
        Assert.Equal(6, Host.Drawn.Count);
    }

    [Fact]
    public void TorchIsOffAtLoadAndLToggles()
    {
        TorchTurnOnMission3 torch = Add<TorchTurnOnMission3>();
        Host.Frame(0.1f);
        Assert.False(torch.Torch.active);
        // While the torch is off, the hint to press L is drawn.
        Assert.True(Shows("Press 'L' to turn on the light"));
        Tap(KeyCode.L);
        Host.Frame(0.1f);
        Assert.True(torch.Torch.active);
        // Once the light is on, nothing is drawn, not even the hint.
        Assert.Empty(Host.Drawn);
        Tap(KeyCode.L);
        Host.Frame(0.1f);
        Assert.False(torch.Torch.active);
    }

    /// <summary>
    /// Points Console at a StringWriter, so anything written through Console, including the stub's
    /// Debug.Log, can be read back. The redirect stays in place until Console.SetOut is called
    /// again.
    /// </summary>
    static StringWriter Log()
    {
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        return log;
    }

    [Fact]
    public void SavesKeepTheLevelAndWriteAndReadTheTextFile()
    {
        SaveGameAtCutscene save = Add<SaveGameAtCutscene>();
        save.saveLevelNo = 7;
        SaveText text = Add<SaveText>();
        text.filePath = Path.Combine(Path.GetTempPath(), "save-text-test.txt");
        StringWriter log = Log();
        Host.Frame(0.1f);
        // The level number set above is kept as a float under SaveValue.
        Assert.Equal(7, PlayerPrefs.GetFloat("SaveValue"));
        Tap(KeyCode.R);
        Host.Frame(0.1f);
        // R writes these two lines to the path set above, replacing the file's contents.
        Assert.Equal(new[] { "Line to write", "Another Line" }, File.ReadAllLines(text.filePath));
        Tap(KeyCode.F);
        Host.Frame(0.1f);
        // F reads the lines back and logs each with a line= prefix. Empty entries are dropped, so
        // a trailing newline adds nothing.
        Assert.Equal(new[] { "line=Line to write", "line=Another Line" }, log.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void ReadingAMissingSaveFilePrintsTheErrorAndTheGameGoesOn()
    {
        SaveText text = Add<SaveText>();
        text.filePath = Path.Combine(Path.GetTempPath(), "no-such-save.txt");
        Add<TorchTurnOnMission3>();
        StringWriter log = Log();
        Host.Frame(0.1f);
        Tap(KeyCode.F);
        Host.Frame(0.1f);
        // The failed read ends up in the log under the exception's name.
        Assert.Contains("FileNotFoundException", log.ToString());
        // The torch hint is still drawn after the failed read, so the other scripts kept running.
        Assert.True(Shows("Press 'L' to turn on the light"));
    }

    [Fact]
    public void IgnoredCollidersNoLongerTouch()
    {
        IgnoreCollision ignore = Add<IgnoreCollision>();
        GameObject player = Player();
        CornerHint hint = Area<CornerHint>();
        (ignore.collider1, ignore.collider2, hint.ThingToSay) = (player.transform, hint.transform, "inside");
        Host.Frame(0.1f);
        // The ignore pair was set before the first frame, so this touch between the same two
        // colliders must not reach the hint's trigger.
        Host.Touch(player, hint.gameObject);
        Host.Frame(0.1f);
        // No trigger means the hint's text is never drawn.
        Assert.False(Shows("inside"));
    }

    [Fact]
    public void ControllerPushesOnlyFreeBodiesAndNotFromAbove()
    {
        PushObjects pusher = Add<PushObjects>();
        Rigidbody free = Thing("free").AddComponent<Rigidbody>();
        Rigidbody fixedBody = Thing("fixed").AddComponent<Rigidbody>();
        fixedBody.isKinematic = true;
        Host.Frame(0.1f);
        // Each of three targets is hit with the direction (1, -0.2, 2): a free body, a kinematic
        // body and a plain object with no Rigidbody.
        foreach (Component hit in new Component[] { free, fixedBody, Thing("wall").transform })
            pusher.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(hit.collider, new Vector3(1, -0.2f, 2)));
        // The free body takes the direction with y set to 0, times 2: (1, 0, 2) becomes (2, 0, 4).
        Assert.Equal(new Vector3(2, 0, 4), free.velocity);
        // A kinematic body is not pushed.
        Assert.Equal(new Vector3(), fixedBody.velocity);
        // A y of -0.5 counts as a hit from above and leaves the velocity as it was, while -0.2
        // above still pushed, so the cut-off lies between the two.
        pusher.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(free.collider, new Vector3(3, -0.5f, 0)));
        Assert.Equal(new Vector3(2, 0, 4), free.velocity);
    }

    [Fact]
    public void AmmoBoxShowsItsAmmoUntilARayPointTouchesIt()
    {
        AmmoBox box = Add<AmmoBox>();
        box.Ammo.active = false;
        Host.Frame(0.1f);
        // The ammo is switched on when the box starts, whatever it was before.
        Assert.True(box.Ammo.active);
        Hit(box.gameObject, "Enemy");
        Assert.True(box.Ammo.active);
        Hit(box.gameObject, "RayPoint");
        // An Enemy contact leaves the ammo alone; only a RayPoint contact hides it.
        Assert.False(box.Ammo.active);
    }
}
