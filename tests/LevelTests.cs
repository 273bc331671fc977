/*
 * Drives the level scenes, build indexes 4 and 5, through Game's command strings and checks the
 * pause panel, the camera, the key, the doors, the exits and scene changes by reading objects back
 * by name. Each test starts a fresh run with Begin, which clears the scripts' static flags and
 * builds the intro first so the keeper exists before the level loads. Commands run in order and
 * the waits add up within a test, so each assertion depends on the time already spent. In an at
 * command, the second number is where the player's z ends up, as the freeze checks show.
 */
using System;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// Looked up on every use, because a restart or a level load makes a new Player object, as the
    /// restart test shows, and a kept reference would point at the old one.
    /// </summary>
    static PlayerUI Ui { get { return Get<PlayerUI>("Player"); } }

    [Fact]
    public void LevelStartFadesTheIntroLocksTheCursorAndTakesTheKeepersSettings()
    {
        Begin(4);
        // These are set after Begin(4) but before any command runs, and the volume and
        // XSensitivity checks below show the level takes them from the keeper.
        Get<keepitems>("keeper").vol = 0.3f;
        Get<keepitems>("keeper").sen = 7;
        // Escape one second in does not pause because the intro still covers the level; the same
        // key pauses once nine seconds have passed.
        Do("wait 1", "press escape");
        Assert.False(PlayerUI.pause);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(7, Get<FirstPersonController>("Player").m_MouseLook.XSensitivity);
        Do("wait 4");
        // Five seconds in, the intro is partway through its fade, so its alpha lies between half
        // and nearly opaque.
        Assert.InRange(Get<CanvasGroup>("intro").alpha, 0.5f, 0.99f);
        Do("wait 4", "press escape");
        Assert.True(Get<CanvasGroup>("intro").alpha <= 0);
        Assert.True(PlayerUI.pause);
    }

    [Fact]
    public void FlashlightTurnsOnAndOff()
    {
        Begin(4);
        Do("press f");
        Assert.True(Get("flashlight").activeSelf);
        Do("press f");
        Assert.False(Get("flashlight").activeSelf);
    }

    [Fact]
    public void EscapePausesAndEscapeOrTheButtonResumes()
    {
        Begin(4);
        // Nine seconds lets the intro finish so that escape pauses, as the first test shows.
        Do("wait 9", "press escape");
        Assert.True(Get("pause").activeSelf);
        Assert.True(Cursor.visible);
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(0.2f, AudioListener.volume);
        // A move while paused leaves z at -10, so the player is held for the whole pause.
        Do("at 5 5 0");
        Assert.Equal(-10, Get("Player").transform.position.z);
        Do("press escape");
        Assert.False(Get("pause").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.5f, AudioListener.volume);
        // The pause panel's first button resumes just as a second escape does, and locks the
        // cursor again.
        Do("press escape", "click PlayerUI pauseGame 1");
        Assert.False(PlayerUI.pause);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void OptionsAreSavedInTheKeeperForTheMenuAndTheNextLevel()
    {
        Begin(4);
        // Button 3 on the pause panel swaps it for the options panel.
        Do("wait 9", "press escape", "click PlayerUI pauseGame 3");
        Assert.True(Get("options").activeSelf);
        Assert.False(Get("pause").activeSelf);
        // Slider 1 feeds the keeper's volume and slider 2 its sensitivity, and options button 1
        // saves them and returns to the pause panel.
        Do("slider 1 0.9", "slider 2 8", "click PlayerUI gameOptions 1");
        Assert.True(Get("pause").activeSelf);
        Assert.Equal(0.9f, Get<keepitems>("keeper").vol);
        Assert.Equal(8, Get<keepitems>("keeper").sen);
        // The menu and then a direct load of index 4 both pick up the saved values from the same
        // keeper.
        Do("click PlayerUI mainMenu 1", "wait 2");
        Assert.Equal(0.9f, AudioListener.volume);
        Application.LoadLevel(4);
        Do("wait 1");
        Assert.Equal(8, Get<FirstPersonController>("Player").m_MouseLook.XSensitivity);
        Assert.Equal(0.9f, Get<PlayerUI>("Player").slider1.value);
        // Sensitivity 5 still reaches the controller when the options are left with two escapes
        // instead of the save button.
        Do("wait 8", "press escape", "click PlayerUI pauseGame 3", "slider 2 5", "press escape", "press escape");
        Assert.Equal(5, Get<FirstPersonController>("Player").m_MouseLook.XSensitivity);
    }

    [Fact]
    public void RestartMainMenuAndQuitWorkFromThePausePanel()
    {
        Begin(4);
        GameObject first = Get("Player");
        // Restart reloads index 4 with a new Player object, so the earlier reference no longer
        // matches.
        Do("wait 9", "press escape", "click PlayerUI restartLevel 1", "wait 2");
        Assert.Equal(4, Application.loadedLevel);
        Assert.NotSame(first, Get("Player"));
        Do("wait 9", "press escape", "click PlayerUI mainMenu 1", "wait 2");
        Assert.Equal(1, Application.loadedLevel);
        Application.LoadLevel(4);
        Do("wait 9", "press escape", "click PlayerUI quit 1", "wait 2");
        Assert.True(Get("quitpanel").activeSelf);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void CameraCatchesThePlayerInViewButNotBehindTheWall()
    {
        Begin(4);
        // At x 3, z 8 the wall hides the player, so there is no alert, while at x -1, z 6 the
        // camera catches them within half a second.
        Do("at 3 8 0", "wait 0.5");
        Assert.False(Ui.alert);
        Do("at -1 6 0", "wait 0.5");
        Assert.True(Get("caught").activeSelf);
        Assert.True(Get("alarmlight").activeSelf);
        Assert.False(Get<AudioSource>("music").isPlaying);
        // Three seconds after the catch, escape no longer pauses and moves are ignored, and the
        // alarm clip plays in place of the music.
        Do("wait 3", "press escape", "at -1 0 0");
        Assert.Equal("alarm", Get<AudioSource>("sounds").clip.name);
        Assert.True(Get<AudioSource>("sounds").isPlaying);
        Assert.False(PlayerUI.pause);
        Assert.Equal(6, Get("Player").transform.position.z);
    }

    [Fact]
    public void CameraSwingsNinetyDegreesEitherWay()
    {
        Begin(4);
        float least = 0, most = 0;
        // DeltaAngle turns a local yaw of 270 into -90, so the left swing shows as a negative
        // least value.
        for (int f = 0; f < 22 * 60; f++)
        {
            Engine.Frame();
            float yaw = Mathf.DeltaAngle(0, Get("seccamera").transform.localEulerAngles.y);
            least = Math.Min(least, yaw);
            most = Math.Max(most, yaw);
        }
        // The limits accept a swing up to two degrees short of 90, plus a hair over for float
        // error.
        Assert.InRange(most, 88, 90.01f);
        Assert.InRange(least, -90.01f, -88);
    }

    [Fact]
    public void AlarmPanelSwitchesOffTheCameraOnce()
    {
        Begin(4);
        Do("at -6 -10 355", "wait 0.1");
        Assert.True(Get("hand").activeSelf);
        // The alert is forced on so that the panel has something to clear.
        Ui.alert = true;
        Do("hold space 0.2");
        Assert.False(Get("seccamera").activeSelf);
        Assert.False(Get("alarmlight").activeSelf);
        Assert.False(Ui.alert);
        Assert.False(Get("hand").activeSelf);
        // Walking back into the camera's view raises no alert once it is off, and the panel offers
        // no second use.
        Do("at -1 6 0", "wait 0.5", "at -6 -10 0", "press space");
        Assert.False(Ui.alert);
        Assert.False(Get("hand").activeSelf);
    }

    [Fact]
    public void KeyIsPickedUpWhenFacedAndGoneTwoSecondsLater()
    {
        Begin(4);
        Do("at 6 -8 355", "wait 0.1");
        Assert.True(Get("hand").activeSelf);
        Do("press space");
        Assert.True(Get("keyscreen").activeSelf);
        Assert.True(Ui.haskey);
        // After the pickup, the key object is still there at 1.5 seconds but gone by 2.5, and the
        // key screen is hidden with it.
        Do("wait 1.5");
        Assert.NotNull(Get("key"));
        Do("wait 1");
        Assert.Null(Get("key"));
        Assert.False(Get("keyscreen").activeSelf);
    }

    [Fact]
    public void KeyIsNotOfferedFacingAwayFarOrLookingTooLow()
    {
        Begin(4);
        // Facing 90 degrees away, or standing at z -10 instead of -8, shows no prompt, and a
        // 60-degree tilt keeps space from taking the key.
        Do("at 6 -8 90", "wait 0.1");
        Assert.False(Get("hand").activeSelf);
        Do("at 6 -10 0", "wait 0.1");
        Assert.False(Get("hand").activeSelf);
        Do("at 6 -8 0", "tilt 60", "press space");
        Assert.False(Ui.haskey);
    }

    [Fact]
    public void DoorOpensPastNinetyThenClosesAfterItsPause()
    {
        Begin(4);
        // Space while facing away leaves the door shut; while facing it, the door opens to between
        // 90 and 93 within a second and is shut again three seconds later.
        Do("at -3 14 90", "press space", "wait 1");
        Assert.Equal(0, Get("door").transform.localEulerAngles.y);
        Do("at -3 14 355", "press space", "wait 1");
        Assert.InRange(Get("door").transform.localEulerAngles.y, 90, 93);
        Do("wait 3");
        Assert.Equal(0, Get("door").transform.localEulerAngles.y);
    }

    [Fact]
    public void LockedDoorNeedsTheKeyThenOpensOnTheNextPress()
    {
        Begin(4);
        // Without the key, the locked note shows for between one and two seconds and the door
        // stays shut.
        Do("at 3 14 0", "press space", "wait 1");
        Assert.True(Get("lockeddoor-locked").activeSelf);
        Assert.Equal(0, Get("lockeddoor").transform.localEulerAngles.y);
        Do("wait 1");
        Assert.False(Get("lockeddoor-locked").activeSelf);
        // Taking the key and pressing at the door only shows the unlocked note; the door opens on
        // the press after that.
        Do("at 6 -8 0", "press space", "at 3 14 0", "press space");
        Assert.True(Get("lockeddoor-unlocked").activeSelf);
        Assert.Equal(0, Get("lockeddoor").transform.localEulerAngles.y);
        Do("press space", "wait 1");
        Assert.InRange(Get("lockeddoor").transform.localEulerAngles.y, 90, 93);
    }

    [Fact]
    public void VaultShowsTheWinScreenAndFreezesThePlayer()
    {
        Begin(4);
        // After the vault press, a later move is ignored, so z stays at 22.
        Do("at 3 22 0", "press space", "at 0 0 0");
        Assert.True(Get("winscreen").activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Equal(22, Get("Player").transform.position.z);
    }

    [Fact]
    public void ExitFreezesThePlayerFadesAndLoadsTheNextLevel()
    {
        Begin(4);
        // With the wall placed on the exit the controller stays enabled, so only the player
        // reaching the exit at z 24 turns on the black screen and freezes them.
        Get("wall").transform.position = Get("exit").transform.position;
        Do("wait 0.1");
        Assert.True(Get<FirstPersonController>("Player").enabled);
        Do("at -3 24 0", "wait 0.1", "at 0 0 0");
        Assert.True(Get("black").activeSelf);
        Assert.Equal(24, Get("Player").transform.position.z);
        Do("wait 3");
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void PoliceCarShowsTheEndingThenLoadsTheEndMenu()
    {
        Begin(5);
        // Reaching z 10 in index 5 swaps the player for the end camera, and index 2 loads 18
        // seconds later.
        Do("at 0 10 0", "wait 0.1");
        Assert.True(Get("endcamera").activeSelf);
        Assert.False(Get("Player").activeSelf);
        Assert.StartsWith("Congratulations!", Engine.label);
        Do("wait 18");
        Assert.Equal(2, Application.loadedLevel);
    }
}
