/*
 * Drives the menu scenes through Play and Host and checks what each button or back press leads to.
 * Each test starts a scene from a reset engine, taps buttons by target or sends the back key, then
 * checks the loaded scene, log lines, the quit flag, social state or saved preferences. Play.Tap
 * waits one frame after tapping, so checks right after a tap see its result.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void GameButtonLoadsGameScene()
    {
        Play.Scene("mainScene");

        Play.Tap("game");

        Assert.Equal("gameScene", Application.loadedLevelName);
    }

    [Fact]
    public void OptionsOpenAndMainOrEscapeGoBack()
    {
        Play.Scene("mainScene");

        Play.Tap("options");
        Assert.Equal("optionsScene", Application.loadedLevelName);
        Play.Tap("main");
        Assert.Equal("mainScene", Application.loadedLevelName);
        Play.Tap("options");
        // Host.Back, unlike Play.Tap, does not wait, so the test waits a frame itself before
        // checking that back returned to mainScene.
        Host.Back();
        Host.Wait(1);
        Assert.Equal("mainScene", Application.loadedLevelName);
    }

    [Fact]
    public void MenuButtonsReachTheirServices()
    {
        Play.Scene("mainScene");

        foreach (string target in new[] { "more", "ach", "rate", "facebook", "twitter" }) Play.Tap(target);

        Assert.True(Play.Logged("[message] More games: No content available, check device network settings!"));
        Assert.True(Social.localUser.authenticated);
        Assert.True(Play.Logged("Social: achievements UI, 0 reported"));
        Assert.True(Play.Logged("OpenURL: market://details?id=com.example.game"));
        Assert.True(Play.Logged("OpenURL: https://www.facebook.com/000000000000000"));
        Assert.True(Play.Logged("OpenURL: https://twitter.com/ExampleGameStudio"));
        // The main scene has no in-app button, so no position is found for that target.
        Assert.Null(Scenes.ButtonPosition("inapp"));
    }

    [Fact]
    public void ExitBoxAnswers()
    {
        Play.Scene("mainScene");

        Host.Back();
        Assert.True(Play.Logged("[message box] Exit Game?  [\"More Games\",\"Yes\",\"No\"]"));
        // Answers are button indexes in the logged order: "2" is No and leaves the game running.
        Assert.True(Host.Answer("2"));
        Assert.False(Host.QuitRequested);
        Host.Back();
        Host.Answer("0");
        Assert.True(Play.Logged("OpenURL: market://search?q=pub:Example+Game+Studio"));
        Assert.False(Host.QuitRequested);
        Host.Back();
        Host.Answer("escape");
        Assert.True(Host.QuitRequested);
        // Clearing the flag makes the last check prove that answer "1" alone requests quit, just
        // as "escape" did.
        Host.QuitRequested = false;
        Host.Back();
        Host.Answer("1");
        Assert.True(Host.QuitRequested);
    }

    static void DragBar(string id, float toX)
    {
        // Starts the drag at the knob's current screen position and keeps the same row, so only
        // horizontal movement changes the value.
        Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(id).GetComponent<ProgressBar>().Button.transform.position);
        Host.Drag(p.x, p.y, toX, p.y);
    }

    [Fact]
    public void SlidersSetSaveAndShowTheVolumes()
    {
        Play.Scene("optionsScene");

        DragBar("MusicVolume", 0);
        Assert.Equal(0f, PlayerPrefs.GetFloat("MusicVolume"));
        // At volume 0 the music stops; raising it again restarts playback at the saved value.
        Assert.False(MusicManager.Instance.IsPlaying);
        DragBar("MusicVolume", 320);
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("MusicVolume"));
        Assert.True(MusicManager.Instance.IsPlaying);
        Assert.Equal(0.75f, MusicManager.Instance.Volume);
        DragBar("SoundVolume", 160);
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("SoundVolume"));
        Assert.Equal(0.25f, AudioListener.volume);

        // Leaving and reopening options reloads the scene, so the bars must show the saved
        // volumes.
        Play.Tap("main");
        Play.Tap("options");
        Assert.Equal(0.75f, GameObject.Find("MusicVolume").GetComponent<ProgressBar>().Progress);
        Assert.Equal(0.25f, GameObject.Find("SoundVolume").GetComponent<ProgressBar>().Progress);
    }
}
