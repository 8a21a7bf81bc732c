/*
 * Plays whole scenes through Play and Host: a round from the main scene to its result, the extra
 * life, a tied record, social reports and the turn of suggested apps. Scenes are started by name,
 * and the tests read PlayerPrefs, the log, played sounds and objects found by name. LaterPlatform
 * takes the place of Social.Active and holds each achievement's answer until the test gives it, so
 * flags can be checked against success and failure.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>
/// A signed-in service that keeps each achievement's answer until the test gives it.
/// </summary>
class LaterPlatform : ISocialPlatform, ILocalUser
{
    /// <summary>
    /// Keyed by achievement ID; a second report for the same ID replaces the first callback.
    /// </summary>
    public Dictionary<string, System.Action<bool>> Reports = new Dictionary<string, System.Action<bool>>();
    public bool authenticated { get { return true; } }
    /// <summary>
    /// Never calls back, yet the user counts as signed in.
    /// </summary>
    public void Authenticate(System.Action<bool> callback) { }
    public ILocalUser localUser { get { return this; } }
    public void ReportScore(long score, string board, System.Action<bool> callback) { }
    public void ReportProgress(string id, double progress, System.Action<bool> callback) { Reports[id] = callback; }
    public void ShowAchievementsUI() { }
    public void ShowLeaderboardUI() { }
}

public class GameTests
{
    static void Until(string scene)
    {
        // Up to 60 waits of 0.5 s, 30 s of game time, before the scene must have loaded.
        for (int i = 0; i < 60 && Application.loadedLevelName != scene; i++) Host.Wait(0.5f);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    static GameController Controller { get { return GameObject.Find("GameController").GetComponent<GameController>(); } }

    [Fact]
    public void RoundIsPlayedToItsResult()
    {
        Play.Scene("mainScene");
        Play.Tap("game");
        GameController game = Controller;
        Assert.True(Play.Logged("AdShow: hide main_banner"));
        Color wall = ((SpriteRenderer)game.wallL.renderer).color;
        // The wall color must come from colorList once alpha is dropped; wallC keeps its own alpha
        // of 0.18.
        Assert.Contains(new Color(wall.r, wall.g, wall.b), game.colorList);
        Assert.Equal(wall.r, ((SpriteRenderer)game.wallU.renderer).color.r);
        Assert.Equal(0.18f, ((SpriteRenderer)game.wallC.renderer).color.a);
        Host.Wait(2.5f);
        // After 2.5 s the music is expected at volume 0 without that volume being stored.
        Assert.Equal(0, MusicManager.Instance.Volume);
        Assert.False(PlayerPrefs.HasKey("MusicVolume"));

        // A tap on the left sends the box up and to the left with positive spin; a tap on the
        // right mirrors both.
        Host.Tap(100, 400);
        Rigidbody2D box = game.boxObj.rigidbody2D;
        Assert.True(box.velocity.x < 0 && box.velocity.y > 0 && box.angularVelocity > 0);
        // The last two sounds of the tap are play, then jump.
        Assert.Equal(new[] { "play", "jump" }, Host.Sounds.GetRange(Host.Sounds.Count - 2, 2));
        Host.Wait(0.5f);
        Assert.Equal(2, game.pointCounter.Value);
        Host.Tap(380, 400);
        Assert.True(box.velocity.x > 0 && box.velocity.y > 0 && box.angularVelocity < 0);

        // At most 300 frames for the round to end.
        for (int i = 0; i < 300 && !GameController.isGameEnd; i++) Host.Step(Host.FrameTime);
        Assert.True(MyPlayer.touched);
        Assert.NotNull(GameObject.Find("Explode(Clone)"));
        Until("resultScene");
        int points = GameController.points;
        Assert.True(points > 2);
        // With no earlier record, the new result becomes the record too.
        Assert.Equal(points, PlayerPrefs.GetInt("Result"));
        Assert.Equal(points, PlayerPrefs.GetInt("Record"));
        Assert.Equal(points.ToString(), GameObject.Find("Score").GetComponent<TextMesh>().text);
        Assert.True(Play.Logged("AdShow: show main_banner"));
        Host.Wait(3);
        // On the result scene the music returns to 0.5 and the record sound plays.
        Assert.Equal(0.5f, MusicManager.Instance.Volume);
        Assert.Contains("record", Host.Sounds);
    }

    [Fact]
    public void ExtraLifeAbsorbsTheFirstHit()
    {
        Play.Scene("mainScene");
        // Unlocked before the game starts, so the round begins with the extra life shown.
        InAppManager.UnlockProduct("item.extralife");
        Play.Tap("game");
        Assert.True(GameObject.Find("ExtraLife").activeSelf);
        Host.Wait(1);

        Host.Tap(100, 400);
        // Frames run until the first hit uses up the extra life.
        for (int i = 0; i < 200 && MyPlayer.extraLife > 0; i++) Host.Step(Host.FrameTime);
        Assert.Equal(0, MyPlayer.extraLife);
        Assert.Null(GameObject.Find("ExtraLife"));
        Assert.NotNull(GameObject.Find("SmallExplode(Clone)"));
        Host.Wait(2.9f);
        // The first hit leaves the game running 2.9 s later; the second hit ends it and takes
        // extraLife to -1.
        Assert.False(GameController.isGameEnd);
        Until("resultScene");
        Assert.Equal(-1, MyPlayer.extraLife);
    }

    [Fact]
    public void TieLeavesTheRecord()
    {
        Play.Scene("mainScene");
        // A result equal to the record is a tie: the record stays 7 and try-again plays instead of
        // the record sound.
        PlayerPrefs.SetInt("Result", 7);
        PlayerPrefs.SetInt("Record", 7);
        Host.Start("resultScene");
        Host.Wait(1.5f);

        Assert.Equal(7, PlayerPrefs.GetInt("Record"));
        Assert.Equal("7", GameObject.Find("Best").GetComponent<TextMesh>().text);
        Assert.Contains("tryagain", Host.Sounds);
        Assert.DoesNotContain("record", Host.Sounds);
    }

    [Fact]
    public void SignedInPlayerGetsScoreAndAchievements()
    {
        Play.Scene("resultScene");
        // With no Result stored yet, no score of 0 is reported.
        Assert.False(Play.Logged("Social: score 0 reported to LEADERBOARD_ID"));
        Play.Tap("scores");
        Assert.True(Play.Logged("Social: leaderboard UI"));

        PlayerPrefs.SetInt("Result", 250);
        Host.Start("resultScene");

        Assert.True(Play.Logged("Social: score 250 reported to LEADERBOARD_ID"));
        Assert.Equal(1, PlayerPrefs.GetInt("AchAttempts"));
        Assert.Equal(1, PlayerPrefs.GetInt("AchDateCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("AchScore200"));
        Assert.False(PlayerPrefs.HasKey("AchScore300"));
        // 250 earns the 200-score achievement but not the 300 one, and achievement 12 is logged at
        // 50%.
        Assert.True(Play.Logged("Social: achievement YOUR_ACHIEVEMENT_ID_12 at 50%"));

        // A service answers later, and may fail: each flag waits for its own report's success.
        var later = new LaterPlatform();
        Social.Active = later;
        PlayerPrefs.SetInt("Result", 500);
        PlayerPrefs.SetInt("AchAttempts", 249);
        PlayerPrefs.SetInt("AchDateCount", 4);
        PlayerPrefs.SetString("AchDate", "2000-01-01");
        Host.Start("resultScene");
        // Answers arrive only after the scene has started; of the four flags checked, only Ach1 is
        // expected set.
        later.Reports["YOUR_ACHIEVEMENT_ID_1"](true);
        later.Reports["YOUR_ACHIEVEMENT_ID_2"](false);
        later.Reports["YOUR_ACHIEVEMENT_ID_4"](true);
        later.Reports["YOUR_ACHIEVEMENT_ID_5"](false);
        Assert.Equal(1, PlayerPrefs.GetInt("Ach1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Ach2"));
        Assert.Equal(0, PlayerPrefs.GetInt("Ach4"));
        Assert.Equal(0, PlayerPrefs.GetInt("AchDay5"));
    }

    [Fact]
    public void SuggestionMovesToTheNextAppInTurn()
    {
        Play.Scene("resultScene");
        string first = GameObject.Find("freesolitaire").GetComponent<Button>().textMesh.text;
        Host.Start("resultScene");
        Host.Step(Host.FrameTime);
        var names = new List<string> { "Puzzle Blocks", "Word Garden", "Tiny Racer" };
        // The next name after the one shown first, wrapping from the last back to the first.
        string next = names[(names.IndexOf(first) + 1) % 3];

        Assert.Equal(next, GameObject.Find("freesolitaire").GetComponent<Button>().textMesh.text);
        Play.Tap("freesolitaire");
        // The store address is the name without spaces in lower case, so "Word Garden" gives
        // wordgarden.
        Assert.True(Play.Logged("OpenURL: market://details?id=com.example." + next.Replace(" ", "").ToLower()));
    }
}
