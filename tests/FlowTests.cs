/*
 * Drives the whole level through Play and its static helpers, which come in through the using
 * static. The tests check the start-up, the menus, switching cameras, spawning ranges, pausing and
 * ad requests. Each test builds a new Play, then asserts on the log text that each Do returns and
 * on the live scene. The scene is read through the stub engine's statics, such as Time, Screen,
 * AudioListener, GUI.drawn and the GameObject lookups.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The game's flow and menus, and the ad requests.</summary>
public class FlowTests
{
    [Fact]
    public void StartUpPlaysTheIntroAndOpensTheCabin()
    {
        Play g = new Play();
        Assert.Contains("movie: IntroGND.mp4", g.StartLog);
        Assert.Equal(25, Application.targetFrameRate);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.True(Screen.fullScreen);
        Assert.True(Active("Menu") && Active("MenuCam") && Active("Controls"));
        Assert.False(Active("DOME") || Active("ViewCam") || Active("Balken") || Active("QuitMenu"));
        Assert.False(C<GUITexture>("Joystick").enabled || C<GUITexture>("FirePad").enabled);
        // The 14 weapons built in Level0 account for 14 of these buttons; buttons with blank
        // labels and the icon1 button are not counted.
        Assert.Equal(14 + 1, GUI.drawn.Count(e => e.kind == "button" && e.text != "" && e.text != "icon1"));
        // QuitMenu must still be off at 1.9 s and on by 2.1 s, which pins its delay inside that
        // window.
        g.Do("wait 1.9");
        Assert.False(Active("QuitMenu"));
        g.Do("wait 0.2");
        Assert.True(Active("QuitMenu"));
    }

    [Fact]
    public void WeaponChoicePutsThePrefabAtTheSpawnPointAndSelectBringsTheButtonsBack()
    {
        Play g = new Play();
        Assert.Contains("created FN2000(Clone)", g.Do("click FN2000"));
        // The chosen weapon's clone is placed at the spawn point's height.
        Assert.Equal(O("WeaponSpawnPoint").transform.position.y, O("FN2000(Clone)").transform.position.y);
        g.Do("wait 0.1");
        Assert.False(Shown("M4"));
        Assert.Contains("destroyed FN2000(Clone)", g.Do("click Select"));
        g.Do("wait 0.1");
        Assert.True(Shown("M4") && Shown("Compact"));
        g.Do("click M4", "wait 0.1");
        // After choosing again, only the new clone carries the WEAPON tag, so the earlier weapon
        // is gone.
        Assert.Equal(new[] { "M4(Clone)" }, GameObject.FindGameObjectsWithTag("WEAPON").Select(o => o.name));
    }

    [Fact]
    public void CabinMenuButtonCyclesItsIconsUntilPressedThenPausesAndResumes()
    {
        Play g = new Play();
        string icons = "";
        // 130 steps of 0.04 s cover 5.2 s. A label is only appended when it changes, so the
        // expected string records one full cycle and the return to icon1.
        for (int i = 0; i < 130; i++)
        {
            g.Do("wait 0.04");
            string icon = GUI.drawn.First().text;
            if (!icons.EndsWith(icon)) icons += icon;
        }
        Assert.Equal("icon1icon2icon3icon4icon1", icons);
        Assert.Contains("ad: video ad requested by MenuCam", g.Do(CabinMenu));
        // Pausing sets both the time scale and the listener volume to 0; closing the menu sets
        // both back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown("panel"));
        g.Do("wait 5");
        Assert.Equal("icon1", GUI.drawn.First().text);
        g.Do(CabinMenu);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        g.Do("wait 0.1");
        Assert.False(Shown("panel"));
    }

    [Fact]
    public void CabinPanelPlaysTheMovieOrOpensEitherRange()
    {
        Play g = new Play();
        g.Do("wait 0.2", "click M4", CabinMenu);
        string log = g.Do(Centre);
        Assert.Contains("movie: IntroGND.mp4", log);
        Assert.Contains("destroyed M4(Clone)", log);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("Menu") && Active("MenuCam"));
        g.Do("click Select", "wait 0.1", "click M4", CabinMenu);
        Assert.Contains("created Range2_HP(Clone)", g.Do(Left));
    }

    [Fact]
    public void CabinReloadButtonReloadsTheChosenWeaponButNotWhilePaused()
    {
        Play g = new Play();
        // Reloading before any weapon is chosen throws inside OnGUI, and the throw shows up as an
        // error line in the log.
        Assert.Contains("error: Controls_Customize.OnGUI: NullReferenceException", g.Do("wait 0.2", Reload));
        g.Do("click FN2000", "wait 1");
        Assert.Contains("sound: reload", g.Do(Reload));
        g.Do("wait 1", CabinMenu);
        // While the cabin menu is open, Reload plays no sound.
        Assert.DoesNotContain("sound: reload", g.Do(Reload));
    }

    [Fact]
    public void RangeOneSpawnsTheLevelAndTurnsOnTheShootingCamera()
    {
        Play g = new Play();
        Assert.Contains("created Range1_HP(Clone)", g.Range("M4", 1));
        Assert.Equal(O("LevelDock").transform.position, O("Range1_HP(Clone)").transform.position);
        Assert.True(Active("ShootingCam") && Active("Balken"));
        Assert.True(C<Controls_Shooting_Range>("ShootingCam").Level_1);
        Assert.True(C<GUITexture>("Joystick").enabled && C<GUITexture>("FirePad").enabled && C<GunJoystick>("Joystick").enabled);
        Assert.False(Active("Menu") || Active("MenuCam") || Active("ViewCam") || Active("DOME"));
        Assert.True(Shown("crosshair") && Shown("menu"));
    }

    [Theory]
    [InlineData(1, "Range2_LP(Clone)")]
    [InlineData(4, "Range2_HP(Clone)")]
    public void RangePrefabFollowsTheCoreCount(int cores, string prefab)
    {
        // The core count given to Play decides which variant of range two is spawned.
        Play g = new Play(cores);
        Assert.Contains("created " + prefab, g.Range("M4", 2));
        Assert.True(C<Controls_Shooting_Range>("ShootingCam").Level_2);
    }

    [Fact]
    public void RangeMenuShowsThePanelOfTheCurrentLevelAndSwitchesRanges()
    {
        Play g = new Play();
        g.Range("FN2000", 1);
        g.Do("wait 1");
        Assert.Contains("sound: reload", g.Do(Reload));
        g.Do("wait 1", RangeMenu);
        // With the range menu open, the reload button does nothing.
        Assert.DoesNotContain("sound: reload", g.Do(Reload));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("panel_L1") && !Shown("panel_L2"));
        string log = g.Do(Left, "wait 0.1");
        Assert.Contains("created Range2_HP(Clone)", log);
        Assert.Contains("destroyed Range1_HP(Clone)", log);
        Assert.Equal(1, Time.timeScale);
        g.Do(RangeMenu);
        Assert.True(Shown("panel_L2") && !Shown("panel_L1"));
        // The presses here close the menu, reopen it for a switch back to range one, then open it
        // again so the centre button can play the movie.
        g.Do(RangeMenu);
        Assert.Equal(1, AudioListener.volume);
        g.Do(RangeMenu);
        Assert.Contains("created Range1_HP(Clone)", g.Do(Left));
        g.Do(RangeMenu);
        Assert.Contains("movie: IntroGND.mp4", g.Do(Centre));
    }

    [Fact]
    public void CustomizeRemovesTheLevelAndShowsTheDome()
    {
        Play g = new Play();
        g.Range("FN2000", 1);
        g.Do(RangeMenu);
        Assert.Contains("destroyed Range1_HP(Clone)", g.Do(Right, "wait 0.1"));
        Assert.True(Active("DOME") && Active("ViewCam"));
        Assert.False(Active("ShootingCam"));
        Assert.False(C<GUITexture>("Joystick").enabled);
        // Customizing hides the view joystick but keeps the fire pad usable.
        Assert.True(C<GUITexture>("FirePad").enabled);
        g.Do("hold FirePad 0.1", "wait 1");
        Assert.Contains("sound: reload", g.Do(Reload));
        g.Do(CabinMenu);
        Assert.Contains("created Range1_HP(Clone)", g.Do(Right));
    }

    [Fact]
    public void CamLookSnapsTheViewCameraToTheDock()
    {
        Play g = new Play();
        g.Range("M4", 1);
        g.Do(RangeMenu, Right, "send GameManager CAMLOOK");
        Assert.Equal(O("CamDock").transform.position, O("ViewCam").transform.position);
        Assert.Equal(O("CamDock").transform.rotation, O("ViewCam").transform.rotation);
    }

    [Fact]
    public void EscapeOnTheQuitMenuLoadsLevelZeroAgain()
    {
        Play g = new Play();
        // Escape does nothing before QuitMenu has appeared.
        Assert.DoesNotContain("level 0 loaded", g.Do("key Escape"));
        string log = g.Do("wait 2.1", "key Escape");
        Assert.Contains("level 0 loaded", log);
        Assert.Contains("movie: IntroGND.mp4", log);
        Assert.False(Active("QuitMenu"));
    }

    [Fact]
    public void IntroStartersPlayTheStockroomMovieThenShowTheMenu()
    {
        Play g = new Play();
        // Two intro starters each play the stockroom movie once at start-up.
        Assert.Equal(2, Count(g.StartLog, "movie: Stockroom.mp4"));
        O("Menu").SetActiveRecursively(false);
        Assert.Contains("destroyed MovieController", g.Do("wait 0.2"));
        Assert.True(Active("Menu"));
    }

    [Fact]
    public void MenusAskForAnAdOnlyWhereTheAdObjectExists()
    {
        Play g = new Play();
        g.Range("M4", 1);
        // Opening and closing the range menu gives one ad request for each press.
        Assert.Equal(2, Count(g.Do(RangeMenu, RangeMenu), "ad: video ad requested by ShootingCam"));
        O("QualatraVideoAds").SetActive(false);
        string log = g.Do(RangeMenu, RangeMenu);
        // With the ad object inactive, menu presses log no ad request and no error.
        Assert.DoesNotContain("ad:", log);
        Assert.DoesNotContain("error", log);
    }
}
