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
}
