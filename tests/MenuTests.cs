/*
 * Plays the menu scene through its buttons: each start button must open scene 1 with its
 * difficulty, the help panel must show and hide, and exit must raise Application.quitting.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Theory]
    [InlineData("InToGame", 0)]
    [InlineData("InToHardGame", 1)]
    public void StartStoresTheDifficultyAndLoadsTheGame(string button, int nandu)
    {
        // Stored as the other difficulty, so for nandu 0 it starts at 1 and the last check passes
        // only if the click wrote the new value.
        PlayerPrefs.SetInt("NanDu", 1 - nandu);
        Player.Load(0);

        Player.Click(button);

        Assert.Equal(1, Player.scene);
        Assert.Equal(nandu, Player.Find<GameManager>().nandu);
    }

    [Fact]
    public void HowToPlayOpensAndClosesAndExitQuits()
    {
        Player.Load(0);
        GameObject panel = Player.Find<Mamu>().howtoplaypanel;

        Player.Click("OpenView");
        Assert.True(panel.activeSelf);
        Player.Click("CloseView");
        Assert.False(panel.activeSelf);

        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Player.Click("ExitGame");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
