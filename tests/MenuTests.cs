/*
 * Checks the intro, main menu and story scenes, build indexes 0, 1 and 3, by running timed waits
 * and button clicks through Game and reading fades, panels and the loaded level back by name.
 * Begin(1) and Begin(3) pass through the intro first, so the keeper exists as in a normal run, and
 * the waits within a test add up.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void IntroFadesFromBlackThenBackAndLoadsTheMenu()
    {
        Begin(0);
        // At two seconds the black image is fully clear; at nine it is fading back in while index
        // 0 is still loaded, and at ten the menu, index 1, is loaded.
        Do("wait 2");
        Assert.Equal(0, Get<Image>("black").color.a);
        Do("wait 7");
        Assert.Equal(0, Application.loadedLevel);
        Assert.InRange(Get<Image>("black").color.a, 0.1f, 0.99f);
        Do("wait 1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void KeeperOutlivesSceneLoadsAndSetsTheMenuVolume()
    {
        Begin(0);
        // The reference is kept so the test can show that the same keeper object survives two
        // scene loads and that the volume set here is the one the menu applies.
        keepitems keeper = Get<keepitems>("keeper");
        keeper.vol = 0.3f;
        Do("wait 10");
        Assert.Equal(0.3f, AudioListener.volume);
        Do("click MenuUI newGame 1", "wait 2");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Same(keeper, Get<keepitems>("keeper"));
    }

    [Fact]
    public void NewGameFadesToBlackThenLoadsTheStory()
    {
        Begin(1);
        // The black overlay is on within half a second while index 1 stays loaded, and a second
        // later the story, index 3, has loaded.
        Do("wait 2", "click MenuUI newGame 1", "wait 0.5");
        Assert.True(Get("black").activeSelf);
        Assert.Equal(1, Application.loadedLevel);
        Do("wait 1");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void HowToAndArtScreensShowAndHideWithTheBlip()
    {
        Begin(1);
        Do("wait 2", "click MenuUI howtoScreen 1");
        Assert.True(Get("howto").activeSelf);
        // A click with 1 opens a screen and plays the menu blip, and a click with 2 closes it.
        Assert.True(Get<AudioSource>("menu").isPlaying);
        Do("click MenuUI howtoScreen 2", "click MenuUI artScreen 1");
        Assert.False(Get("howto").activeSelf);
        Assert.True(Get("art").activeSelf);
        Do("click MenuUI artScreen 2");
        Assert.False(Get("art").activeSelf);
    }

    [Fact]
    public void QuitFadesThenShowsThePanelStopsTimeAndQuits()
    {
        Begin(1);
        // Quit waits for the fade: nothing has quit at half a second, and by one and a half
        // seconds the panel shows, audio is paused and time is stopped.
        Do("wait 2", "click MenuUI quitGame 1", "wait 0.5");
        Assert.False(Engine.quit);
        Do("wait 1");
        Assert.True(Get("quitpanel").activeSelf);
        Assert.True(AudioListener.pause);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StoryFadesTheTitleInAndOutThenLoadsTheFirstLevel()
    {
        Begin(3);
        // The title is opaque at 1.5 s, near half at 5, gone by 8.5 and near half again at 31.5
        // while index 3 is still loaded, then level 4 has loaded by 35.5.
        Do("wait 1.5");
        Assert.Equal(1, Get<Renderer>("title").material.color.a);
        Do("wait 3.5");
        Assert.InRange(Get<Renderer>("title").material.color.a, 0.4f, 0.6f);
        Do("wait 3.5");
        Assert.True(Get<Renderer>("title").material.color.a <= 0);
        Do("wait 23");
        Assert.InRange(Get<Renderer>("title").material.color.a, 0.4f, 0.6f);
        Assert.Equal(3, Application.loadedLevel);
        Do("wait 4");
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void SceneryMovesOnceAndStops()
    {
        Begin(3);
        // After 15 seconds the light has moved 21.5 to 22 units in x from -11 and the sparkle 13.5
        // to 14 in z from -7, and left and right have turned to about 180 degrees from opposite
        // sides; five more seconds change none of them.
        Do("wait 15");
        Assert.InRange(Get("light").transform.position.x, -11 + 21.5f, -11 + 22);
        Assert.InRange(Get("sparkle").transform.position.z, -7 + 13.5f, -7 + 14);
        Assert.InRange(Get("left").transform.eulerAngles.y, 180, 182);
        Assert.InRange(Get("right").transform.eulerAngles.y, 178, 180);
        Vector3 light = Get("light").transform.position;
        Do("wait 5");
        Assert.Equal(light, Get("light").transform.position);
        Assert.InRange(Get("left").transform.eulerAngles.y, 180, 182);
    }
}
