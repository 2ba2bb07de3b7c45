/*
 * Checks how levels and the menu open. At 6.9 seconds a robot level still lacks its map and jet
 * button, and a jet level still idles at speed 0; by 7.1 seconds both are live. The intro test
 * follows the ad banner across menu visits and counts the printed movie lines.
 */
using UnityEngine;
using Xunit;

public class OpeningTests : Scene
{
    [Fact]
    public void RobotLevelGetsItsControlsAfterSevenSeconds()
    {
        Run("open level 4", "wait 6.9");
        Assert.True(On("myPlayer") && On("playerCam") && !On("jet") && !Gp.map.activeSelf && !Gp.jetButton.activeSelf);
        Run("wait 0.2");
        Assert.True(Gp.map.activeSelf && Gp.jetButton.activeSelf && Gp.gpUiManager.robotControls.activeSelf);
    }

    [Fact]
    public void JetLevelFliesAtFortyAfterSevenSeconds()
    {
        Run("open level 2", "wait 6.9");
        Assert.True(On("jetMap") && !On("myPlayer") && !On("playerCam") && Gp.jetControls.activeSelf && Get<FlightSystem>("jet").Speed == 0);
        Run("wait 0.2");
        Assert.Equal(40, Get<FlightSystem>("jet").Speed);
    }

    [Fact]
    public void IntroPlaysOnceThenTheMenuAndLevelSelectionShow()
    {
        GameConstants.splash = true;
        Run("open menu", "wait 4.9");
        Assert.False(ConsoliPELDERIXUtills.bannerShowing);
        Run("wait 0.2");
        Assert.True(ConsoliPELDERIXUtills.bannerShowing);
        GameConstants.gameJustStarted = false;
        Run("open menu", "wait 2", "open level 2", "wait 4");
        Assert.False(ConsoliPELDERIXUtills.bannerShowing);
        Run("open menu");
        Assert.True(ConsoliPELDERIXUtills.bannerShowing && output.ToString().Contains("full-screen ad"));
        Run("open levels");
        Assert.True(On("levelList") && On("robotList") && !On("mainMenu") && Get<AudioSource>("selectionScreenMusic").isPlaying);
        // The menu opened three times, yet exactly one movie line is expected, so the intro plays
        // only once.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(output.ToString(), "movie"));
    }
}
