/*
 * Drives the player's controls through gpUiManager commands: flying and landing the robot,
 * switching between jet and robot, boosting, the low-health warning and its healing, and the death
 * scene. Each test opens a level, lets time pass with wait lines, and asserts on active objects,
 * jet speed, audio flags, camera height and health.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class ControlsTests : Scene
{
    [Fact]
    public void RobotFliesLandsAndTakesItsStance()
    {
        Run("open level 4", "wait 8", "gpUiManager Fly");
        Assert.True(Gp.gpUiManager.flyingIcon.activeSelf);
        // A second Fly is expected to hide the flying icon, show dust and lift the camera above
        // zero. Then 0.7 seconds later the dust is gone and the camera is back at exactly zero.
        Run("gpUiManager Fly", "wait 0.1");
        Assert.True(!Gp.gpUiManager.flyingIcon.activeSelf && On("dustParticles") && Gp.playerCam.transform.position.y > 0);
        Run("wait 0.5", "gpUiManager EquipWeapon", "wait 0.2");
        Assert.True(!On("dustParticles") && Gp.playerCam.transform.position.y == 0 && On("weaponInHand"));
        Run("gpUiManager EquipWeapon", "wait 0.2");
        Assert.False(On("weaponInHand"));
        HeroCtrl hero = Get<HeroCtrl>("myPlayer");
        hero.h = hero.v = 1;
        Run("gpUiManager SetGamePaused true");
        Assert.True(hero.h == 0 && hero.v == 0);
    }

    [Fact]
    public void JetToRobotAndBackKeepsTheHeadingUpright()
    {
        Run("open level 2", "wait 8");
        FlightSystem jet = Get<FlightSystem>("jet");
        // The jet is pitched 20 degrees on heading 90. The robot that replaces it must keep only
        // the heading, ending at local angles (0, 90, 0) within 0.01.
        Gp.jet.transform.rotation = Quaternion.Euler(20, 90, 0);
        Run("gpUiManager ToRobot");
        Assert.True(jet.Speed == 5 && !On("jet") && !Gp.robotButton.activeSelf);
        Run("wait 1.6");
        Assert.True(On("myPlayer") && !Gp.jetButton.activeSelf);
        Assert.Equal(new Vector3(0, 90, 0), Gp.myPlayer.transform.localEulerAngles, (a, b) => Vector3.Distance(a, b) < 0.01f);
        Run("wait 2");
        Assert.True(Gp.jetButton.activeSelf);
        Run("gpUiManager ToJet", "wait 3.6");
        Assert.True(On("jet") && jet.Speed == 10 && !Gp.robotButton.activeSelf);
        Run("wait 2");
        Assert.True(Gp.robotButton.activeSelf);
    }

    [Fact]
    public void BoostSpeedsTheJetUpAndLettingGoSlowsIt()
    {
        Run("open level 2", "wait 1", "gpUiManager Boost true");
        ChromaticAberrationModel aberration = Gp.jetcam.GetComponent<PostProcessingBehaviour>().profile.chromaticAberration;
        Assert.True(Get<FlightSystem>("jet").Speed == 150 && On("boostEffect") && aberration.enabled);
        Run("gpUiManager Boost false");
        Assert.True(Get<FlightSystem>("jet").Speed == 40 && !On("boostEffect") && !aberration.enabled);
    }

    [Theory]
    [InlineData(16, 0.4f)]
    [InlineData(17, 0.3f)]
    public void LowHealthWarnsUntilAWaveOfKillsHeals(int level, float health)
    {
        GameConstants.currentRobot = 1;
        Run("open level " + level, "wait 0.1");
        Get<NPCAttack>("enemy0").damage = 80;
        Run("wait 1");
        Assert.True(Gp.gpUiManager.healthBar.fillAmount < 0.21f && Get<AudioSource>("warningBeep").isPlaying);
        // Textures are cleared first, so the final check shows that the heal sets them again to
        // the entries at index 1, matching currentRobot.
        Gp.robotBody.mainTexture = Gp.robotHat.mainTexture = null;
        Kill(3);
        // Three kills are expected to lift the bar from under 0.21 to 0.4 on level 16 and 0.3 on
        // level 17, checked to three decimals.
        Assert.Equal(health, Gp.gpUiManager.healthBar.fillAmount, 3);
        Assert.True(!Get<AudioSource>("warningBeep").isPlaying && Gp.robotBody.mainTexture == Gp.robotBodyTexture[1] && Gp.robotHat.mainTexture == Gp.robotHatTexture[1]);
    }

    [Fact]
    public void DeathSceneStandsAtTheRobotThenTheFailDialogueOpens()
    {
        Run("open level 10", "wait 0.1");
        Get<NPCAttack>("enemy0").damage = 100;
        Gp.myPlayer.transform.position = new Vector3(1, 0, 0);
        Run("wait 1");
        Assert.True(!On("myPlayer") && Get<AudioSource>("spark").isPlaying && Gp.robotDeathScene.transform.position.x == 1);
        // 5.8 seconds on, the robot-off sound is playing with no fail dialogue; 0.2 seconds later
        // the sound has stopped and the dialogue is open.
        Run("wait 5.8");
        Assert.True(Get<AudioSource>("robotOff").isPlaying && !On("levelFailDialogue"));
        Run("wait 0.2");
        Assert.True(!Get<AudioSource>("robotOff").isPlaying && On("levelFailDialogue"));
    }
}
