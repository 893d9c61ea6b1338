/*
 * Drives each weapon scene through a scripted Play session and checks what comes out: the sound
 * and creation lines in the returned log, the HUD bar widths, and object transforms and
 * rigidbodies. Each test builds a fresh Play, loads a weapon with Range, then alternates Do
 * commands and assertions, so every check depends on the time and ammo the earlier commands used
 * up. Customize is the shared setup for the view camera tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The weapons, aiming and the HUD.</summary>
public class WeaponTests
{
    /// <summary>
    /// HUD bars are checked against 12.5 units per round times this factor, so 15 rounds come to 15
    /// × 12.5 × 0.667 = 125.
    /// </summary>
    const float Scale = 720f / 1080;

    /// <summary>
    /// Reads the x of the object O finds by name, which the slot checks compare after each shot.
    /// </summary>
    static float Newest(string name) { return O(name).transform.position.x; }

    /// <summary>Four shots, one per delay: each leaves from the next of slots 1 to 4.</summary>
    static void FiresFromEachSlotInTurn(Play g, string fireSound)
    {
        // Slots run from left to right, so a fifth shot after a reload must start again at -0.3.
        foreach (float slotX in new[] { -0.3f, -0.1f, 0.1f, 0.3f })
        {
            Assert.Contains(fireSound, g.Do("hold FirePad 0.04"));
            Near(slotX, Newest("Grenade(Clone)"));
            // Half a second passes before the next shot, so each 0.04 hold fires exactly once.
            g.Do("wait 0.5");
        }
    }

    [Fact]
    public void GunAimsFiresHitsRunsDryAndReloads()
    {
        Play g = new Play();
        g.Range("M4", 1);
        // A full magazine refuses to reload.
        Assert.DoesNotContain("sound: reload", g.Do("hold ReloadPad 0.04"));
        Assert.Equal(1, Count(g.Do("hold FirePad 0.04"), "sound: wood hit"));
        Assert.True(C<Light>("BULLET SPAWN").enabled);
        g.Do("wait 0.1");
        Assert.False(C<Light>("BULLET SPAWN").enabled);
        // Five rounds are spent here, leaving the 15 that the bar width below expects; with the 15
        // fired next, the magazine holds 20.
        Assert.Equal(4, Count(g.Do("hold FirePad 0.2"), "sound: wood hit"));
        Assert.True(C<Rigidbody>("Wood").velocity.z > 0);
        Near(15 * 12.5f * Scale, Drawn("bullets").width);
        string log = g.Do("hold FirePad 1");
        Assert.Equal(15, Count(log, "sound: wood hit"));
        Assert.Contains("sound: empty", log);
        Near(0, Drawn("bullets").width);
        // Holding fire together with reload blocks the reload.
        Assert.DoesNotContain("sound: reload", g.Do("hold FirePad ReloadPad 0.04"));
        Assert.Contains("sound: reload", g.Do("hold ReloadPad 0.04"));
        Near(20 * 12.5f * Scale, Drawn("bullets").width);
        // A second of full right stick turns the gun 30 to 60 degrees in yaw, enough that the next
        // shot misses the wood.
        g.Do("hold Joystick:1,0 1");
        Assert.InRange(O("M4(Clone)").transform.rotation.eulerAngles.y, 30, 60);
        Assert.DoesNotContain("wood hit", g.Do("hold FirePad 0.04"));
    }

    [Fact]
    public void GunCatchesUpEveryFireRateStepOfTheFrame()
    {
        Play g = new Play();
        g.Range("M4", 1);
        C<zaltaNixGUN>("BULLET SPAWN").fireRate = 0.02f;
        // A 0.04 hold at a 0.02 fire rate must produce two shots, so several shots can fire within
        // one step.
        Assert.Equal(2, Count(g.Do("hold FirePad 0.04"), "sound: wood hit"));
    }

    [Fact]
    public void GrenadeLauncherFiresOncePerDelayAndSharesItsTimerWithReload()
    {
        Play g = new Play();
        g.Range("FN2000", 1);
        g.Do("wait 1");
        // Three grenades in 1.1 seconds leave 9 of 12 rounds on the bar.
        Assert.Equal(3, Count(g.Do("hold FirePad 1.1"), "created Grenade(Clone)"));
        Near(9 * 12.5f * Scale, Drawn("bullets").width);
        g.Do("hold FirePad 0.04");
        // Right after a shot, reload waits on the same delay as firing.
        Assert.DoesNotContain("sound: reload", g.Do("hold ReloadPad 0.04"));
        g.Do("wait 0.5");
        Assert.Contains("sound: reload", g.Do("hold ReloadPad 0.04"));
        Near(12 * 12.5f * Scale, Drawn("bullets").width);
        g.Do("wait 0.5");
        string log = g.Do("hold FirePad 7");
        Assert.Equal(12, Count(log, "created Grenade(Clone)"));
        Assert.Contains("sound: empty", log);
        // Once the clip is empty, time alone never plays the empty click again.
        Assert.DoesNotContain("sound: empty", g.Do("wait 0.5"));
    }

    [Fact]
    public void MissileLauncherFiresFromEachSlotInTurnThenClicksEmpty()
    {
        Play g = new Play();
        g.Range("Missile Launcher", 1);
        g.Do("wait 1");
        FiresFromEachSlotInTurn(g, "sound: missile");
        string log = g.Do("hold FirePad 0.2");
        // A 0.2 hold on an empty launcher clicks only once.
        Assert.Equal(1, Count(log, "sound: empty"));
        Assert.DoesNotContain("sound: missile", log);
        g.Do("wait 0.5");
        Assert.Contains("sound: reload", g.Do("hold ReloadPad 0.04"));
        Near(4 * 12.5f * Scale, Drawn("bullets").width);
    }

    [Fact]
    public void RocketLauncherAimsWithHalfPitchFiresFromEachSlotInTurnAndReloads()
    {
        Play g = new Play();
        g.Range("RPG-7", 1);
        g.Do("wait 1");
        FiresFromEachSlotInTurn(g, "sound: rocket");
        Near(0, Drawn("bullets").width);
        Assert.DoesNotContain("sound: rocket", g.Do("hold FirePad 0.2"));
        g.Do("wait 0.5");
        Assert.Contains("sound: reload", g.Do("hold ReloadPad 0.04"));
        Near(4 * 12.5f * Scale, Drawn("bullets").width);
        g.Do("wait 0.5");
        Assert.Contains("sound: rocket", g.Do("hold FirePad 0.04"));
        // After the reload the first slot fires again.
        Near(-0.3f, Newest("Grenade(Clone)"));
        g.Do("hold Joystick:0,1 3");
        // Three seconds of full up stick settle the pitch at 345, that is -15 degrees.
        Near(345, O("RPG-7(Clone)").transform.rotation.eulerAngles.x, 0.5f);
    }

    [Fact]
    public void SimpleShooterFiresOnClickUntilEmptyThenUsesAClip()
    {
        Play g = new Play();
        g.Range("Compact", 1);
        int ammo = C<shoot>("BULLET SPAWN").ammo;
        // The loop below needs a clip of 1 to 4 rounds.
        Assert.InRange(ammo, 1, 4);
        for (; ammo > 0; ammo--)
        {
            Assert.Contains("created Grenade(Clone)", g.Do("click 640 600"));
            // Each round draws 16 wide, so with 3 rounds loaded the bar shrinks 48, 32, 16, 0.
            Near(16 * (ammo - 1), Drawn("shells").width);
        }
        Assert.DoesNotContain("created", g.Do("click 640 600"));
        Assert.True(Shown("4"));
        // An empty click loads a new clip of 4, shown as text and as a 64-wide bar.
        Near(64, Drawn("shells").width);
    }

    [Fact]
    public void ExplosiveProjectileBlowsUpAtTheContactAndPushesWhatIsInRange()
    {
        Play g = new Play();
        g.Range("FN2000", 1);
        g.Do("wait 1", "hold FirePad 0.04");
        string log = g.Do("wait 1");
        // The log must hold only these three lines, in this order.
        Assert.Equal(new[] { "created Explosion(Clone)", "sound: explosion", "destroyed Grenade(Clone)" },
            log.Split('\n').Where(l => l.Length > 0));
        Transform blast = O("Explosion(Clone)").transform;
        Near(19, blast.position.z);
        // The blast is turned so that its up axis points back along -z.
        Near(-1, (blast.rotation * Vector3.up).z);
        Assert.True(C<Rigidbody>("Wood").velocity.z > 0);
        // Only the wood is pushed; the steel stays still.
        Assert.Equal(Vector3.zero, C<Rigidbody>("Steel").velocity);
    }

    static Play Customize()
    {
        Play g = new Play();
        g.Range("M4", 1);
        // Steps through the range menu to the right and waits for the view camera to take over.
        g.Do(RangeMenu, Right, "wait 0.1");
        return g;
    }

    [Fact]
    public void MouseLookTurnsTheViewCameraFromItsStartRotation()
    {
        Play g = Customize();
        g.Do("mouse 2 1");
        Vector3 e = O("ViewCam").transform.rotation.eulerAngles;
        // Each mouse unit turns 15 degrees, so x = 2 gives yaw 30 and y = 1 gives pitch -15.
        Near(345, e.x);
        Near(30, e.y);
        g.Do("mouse 0 10");
        // Ten more units down stop the pitch at 300, that is -60 degrees.
        Near(300, O("ViewCam").transform.rotation.eulerAngles.x);
    }

    [Fact]
    public void MouseLookAxisModesAndAngleWrap()
    {
        Play g = Customize();
        MOUSELOOk look = C<MOUSELOOk>("ViewCam");
        look.axes = RotationAxes.MouseX;
        g.Do("mouse 1 1");
        Near(0, O("ViewCam").transform.rotation.eulerAngles.x);
        Near(15, O("ViewCam").transform.rotation.eulerAngles.y);
        look.axes = RotationAxes.MouseY;
        g.Do("mouse 1 1");
        Near(345, O("ViewCam").transform.rotation.eulerAngles.x);
        // In MouseY mode the yaw goes back to 0 while the pitch moves.
        Near(0, O("ViewCam").transform.rotation.eulerAngles.y);
        // Angles are wrapped by a full turn before clamping: -370 becomes -10 and 370 becomes 10.
        Assert.Equal(-10, MOUSELOOk.ClampAngle(-370, -60, 60));
        Assert.Equal(10, MOUSELOOk.ClampAngle(370, -360, 360));
    }

    [Fact]
    public void JoystickRotTurnsTheCompactUpToThirtyDegrees()
    {
        Play g = new Play();
        g.Range("Compact", 1);
        g.Do("hold Joystick:1,0 3");
        Near(30, O("Compact(Clone)").transform.rotation.eulerAngles.y, 0.5f);
    }

    [Fact]
    public void MenuCameraFacesTheAimPoint()
    {
        Play g = new Play();
        Transform cam = O("MenuCam").transform;
        Vector3 toAim = (O("WeaponSpawnPoint").transform.position - cam.position).normalized;
        // The camera's forward axis must be within about 0.8 degrees of the direction to the spawn
        // point.
        Assert.True(Vector3.Dot(cam.rotation * Vector3.forward, toAim) > 0.9999f);
    }

    [Fact]
    public void ViewCameraStartsAtItsFixedPosition()
    {
        Customize();
        Assert.Equal(new Vector3(-0.55f, 0.1f, 0), O("ViewCam").transform.position);
    }

    [Fact]
    public void ViewStickTurnsOnOneSecondAfterStart()
    {
        Play g = new Play();
        // The stick starts disabled and is switched on by the wait.
        Assert.False(C<GunJoystick>("Joystick").enabled);
        g.Do("wait 1");
        Assert.True(C<GunJoystick>("Joystick").enabled);
    }

    [Fact]
    public void HudIsPlacedForTheScreen()
    {
        Play g = new Play();
        string screen = g.Range("M4", 1) + g.Do("screen");
        // Insets are in screen pixels, with 133.333 = 200 × Scale.
        Assert.Contains("guitexture FirePad inset (1143.333, 123.333, 133.333, 133.333)", screen);
        Assert.Contains("guitexture Joystick inset (146.667, 146.667, 133.333, 133.333)", screen);
        Assert.Contains("guitexture ReloadPad inset (1080.0, 300.0, 170.667, 46.667)", screen);
        Assert.Contains("guitexture Balken inset (-640.0, -360.0, 1280.0, 720.0) alpha 0.1", screen);
        Assert.Contains("texture \"crosshair\" (640.0, 360.0, 32.0, 32.0)", screen);
        // The bar's x scale comes to 0.75.
        Near(0.75f, O("Balken").transform.localScale.x);
    }
}
