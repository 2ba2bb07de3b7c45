/*
 * Plays whole levels through commands and checks the game's flow. It covers the first objective
 * dialogue, mission spots versus kills, the slow-motion finish, minigun and rocket damage, the
 * trios pick-up and drop, moving to the next level or restarting, pausing and the tutorial.
 * Assertions read active objects, shown texts such as the enemyBar count, the time scale and
 * component fields.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
    [Fact]
    public void LevelStartsAtItsStartWithItsFirstObjective()
    {
        Run("open level 2", "wait 10.1");
        // Ten seconds in, level 2 is up with the jet at z -5 and its controls hidden behind the
        // objective dialogue; Ok swaps the two.
        Assert.True(On("level2") && !On("controls") && Gp.miniGunFireHandler.gameObject.activeSelf && Gp.jet.transform.position.z == -5);
        Assert.True(Shown("objectiveDialogue") == "Objective 1 of level 2" && Shown("enemyBar") == "0/3");
        Run("objectiveDialogue Ok");
        Assert.True(On("controls") && !On("objectiveDialogue"));
    }

    [Fact]
    public void MissionSpotsLeadToTheFinalSpotButKillsDoNot()
    {
        Run("open level 3", "wait 1", "enter accident");
        Assert.True(!On("accident") && Shown("objectiveDialogue") == "Objective 2 of level 3");
        Kill(3);
        Run("wait 5");
        // Three kills without entering the final spot must not finish level 3, even five seconds
        // later.
        Assert.False(On("levelCompleteDialogue"));
        Run("enter finalSpot");
        Assert.True(On("levelCompleteDialogue"));
    }

    [Fact]
    public void LastKillCompletesTheLevelAfterTheSlowMotion()
    {
        Run("open level 2", "wait 1");
        Kill(2);
        Run("wait 0.1");
        Assert.Equal("2/3", Shown("enemyBar"));
        Kill(1);
        Run("wait 1");
        // The last kill is expected to slow time to 0.6 with the end camera on. Time is back at 1
        // by 3.7 seconds after the kill, and the complete dialogue appears between 3.7 and 3.9.
        Assert.True(Time.timeScale == 0.6f && On("endCamera"));
        Run("wait 2.7");
        Assert.True(Time.timeScale == 1 && !On("levelCompleteDialogue"));
        Run("wait 0.2");
        Assert.True(On("levelCompleteDialogue"));
    }

    [Fact]
    public void MiniGunHitsWhileHeldAndARocketKillsInOneHit()
    {
        Run("open level 10", "wait 0.1", "gpUiManager Fire true", "wait 0.3");
        HeroCamera camera = Get<HeroCamera>("myPlayer");
        Assert.True(camera.minAngleY == -10 && camera.maxAngleY == 10);
        // Counting from 20 hit points, 0.3 seconds of held fire must take between 6 and 14.
        Assert.InRange(20 - Get<CharacterDamage>("enemy0").hitPoints, 6, 14);
        Run("gpUiManager Fire false", "wait 1");
        Assert.True(camera.minAngleY == -40 && camera.maxAngleY == 80 && Get<CharacterDamage>("enemy0").hitPoints > 0);
        Run("gpUiManager FireRocket");
        Assert.True(On("missile(Clone)") && !Gp.gpUiManager.rocketButton.activeSelf);
        Run("wait 1");
        // One second after launch, the missile and the enemy are gone and the kill is counted. The
        // rocket button returns 3.1 seconds after launch.
        Assert.True(!On("missile(Clone)") && !On("enemy0") && Shown("enemyBar") == "1/3");
        Run("wait 2.1");
        Assert.True(Gp.gpUiManager.rocketButton.activeSelf);
    }

    [Fact]
    public void TriosLevelOpensTheNextPickUpAfterEachDrop()
    {
        Run("open level 6", "wait 1", "enter pickUpSpot1");
        Assert.True(Gp.gpUiManager.pickUpButton.activeSelf && Gp.myPlayer.transform.position.z == 0);
        Run("gpUiManager PickUp");
        Assert.True(!Gp.gpUiManager.pickUpButton.activeSelf && Gp.personSwitchingHandler.personInHand.activeSelf);
        Run("enter dropSpot");
        Assert.True(!Gp.personSwitchingHandler.personInHand.activeSelf && On("pickUpSpot2") && On("dropSpot"));
        Assert.Equal("Objective 2 of level 6", Shown("objectiveDialogue"));
    }

    [Fact]
    public void NextStartsTheFollowingLevelAndRestartTheSame()
    {
        Run("open level 3", "wait 1", "enter finalSpot", "levelCompleteDialogue Next", "wait 0.1");
        Assert.True(On("level4") && !On("loadingScreen"));
        Run("enter robotBattle", "wait 0.1");
        Assert.True(On("enemy1") && Shown("enemyBar") == "0/2");
        Kill(2);
        Run("wait 1");
        // Unlike level 2's finish, level 4 is expected to be at normal time one second after its
        // last kill.
        Assert.Equal(1, Time.timeScale);
        Run("wait 4", "levelCompleteDialogue Restart", "wait 0.1");
        // Restart reloads level 4 without enemy1, which appeared only after entering robotBattle.
        Assert.True(On("level4") && !On("enemy1"));
    }

    [Fact]
    public void PauseStopsTimeUntilResumeOrRestart()
    {
        Run("open level 2", "wait 1", "objectiveDialogue Ok", "gpUiManager SetGamePaused true");
        Assert.True(Time.timeScale == 0 && On("pauseMenu") && !On("controls"));
        Run("pauseMenu Resume");
        Assert.True(Time.timeScale == 1 && On("controls"));
        Run("gpUiManager SetGamePaused true", "pauseMenu Restart", "wait 0.1");
        // Restarting from the pause menu must leave the time scale at 1, not at the paused 0.
        Assert.True(Time.timeScale == 1 && On("level2") && !On("pauseMenu"));
    }

    [Fact]
    public void TutorialStepsEndInTheTutorialEndDialogue()
    {
        Run("open level 1", "wait 0.1", "tutorial Next", "tutorial Next");
        Assert.True(!On("step1") && On("step3") && !On("tutorialEndDialogue"));
        // After two Next calls step3 is showing; the third is expected to open the end dialogue.
        Run("tutorial Next");
        Assert.True(On("tutorialEndDialogue"));
    }
}
