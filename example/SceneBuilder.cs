/*
 * Builds the GamePlay scene in code as a tree of named GameObjects and wires every reference
 * between them that the managers expect. Register stores Build in Host.scenes under the name that
 * the open command loads. Obj, Add and Label are the three helpers: a bare object, an object with
 * one component, and a Text label. Build makes the sound manager, then the managers and menus, the
 * character with its jet and robot, the on-screen controls and dialogues, and last the seventeen
 * levels with their mission spots and enemies.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

// The engine's part: builds the scene "GamePlay" as Unity would load it from its scene file. Each
// object is named after the field that references it; art and models are blank.
public static class SceneBuilder
{
    public static void Register()
    {
        Host.scenes["GamePlay"] = Build;
    }

    /// <summary>
    /// A null parent makes the object a scene root, which is where the look command starts.
    /// </summary>
    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The component is added after SetActive, so it may sit on an inactive object.
    /// </summary>
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Unlike Obj and Add, labels start inactive unless asked, so dialogues and menus begin hidden.
    /// </summary>
    static GameObject Label(string name, Transform parent, string text, bool active = false)
    {
        Text label = Add<Text>(name, parent, active);
        label.text = text;
        return label.gameObject;
    }

    static void Build()
    {
        SoundManager sound = Add<SoundManager>("soundManager", null);
        foreach (string clip in new[] { "selectionScreenMusic", "gameplayMusic", "spark", "robotOff", "warningBeep" })
        {
            // Each clip name must match a public field of SoundManager: GetField finds it by name
            // and SetValue stores a child AudioSource of the same name; an unknown name would make
            // GetField return null and SetValue throw.
            typeof(SoundManager).GetField(clip).SetValue(sound, Add<AudioSource>(clip, sound.transform));
        }

        GameManager game = Add<GameManager>("gameManager", null);
        // The gameplay manager, the interface manager and the level handler start inactive, and
        // nothing in Build turns them on.
        GamePlayManager gp = Add<GamePlayManager>("gpManager", null, false);
        GpUiManager ui = Add<GpUiManager>("gpUiManager", null, false);
        LevelHandler levels = Add<LevelHandler>("levelHandler", null, false);
        game.gpManager = gp.gameObject;
        game.gpUiManager = ui.gameObject;
        game.levelHandler = levels.gameObject;
        gp.gpUiManager = ui;
        gp.levelHandler = levels;
        game.mainMenu = Label("mainMenu", null, "Main menu");
        game.ssDetails = new[] { Label("levelList", null, "Levels 1 to 17"), Label("robotList", null, "Robots 1 and 2") };
        game.dailyAwardDialogue = Obj("dailyAwardDialogue", null, false);
        game.Environment = Obj("Environment", null, false);
        gp.dummyEnv = Obj("dummyEnv", null);
        game.npcManager = Obj("npcManager", null, false);
        // The spawner sits under npcManager, which starts inactive, so it stays hidden with its
        // parent.
        gp.enemySpawner = Obj("enemySpawner", game.npcManager.transform);

        // The character: child 0 the jet's parent, child 1 the robot.
        game.character = Obj("character", null);
        gp.jetParent = Obj("jetParent", game.character.transform, false);
        gp.jet = Obj("jet", gp.jetParent.transform);
        gp.jet.AddComponent<FlightSystem>();
        gp.jet.AddComponent<Collider>();
        gp.jet.tag = "Player";
        // jetcam is the jet's child 0, so each child the loop adds lands at the same index as i.
        gp.jetcam = Add<PostProcessingBehaviour>("jetcam", gp.jet.transform).gameObject;
        for (int i = 1; i < 10; i++)
        {
            // i runs from 1 to 9: 5 becomes "booster", and 9 becomes "endCamera", the only one
            // created inactive; the rest are jetPart1 to jetPart8, without jetPart5.
            Obj(i == 5 ? "booster" : i == 9 ? "endCamera" : "jetPart" + i, gp.jet.transform, i != 9);
        }
        // Child index 5 is the booster, so the boost effect hangs under it.
        Obj("boostEffect", gp.jet.transform.GetChild(5), false);
        gp.myPlayer = Obj("myPlayer", game.character.transform, false);
        // Both the jet and the robot carry the Player tag and a Collider, so a MissionSpot or the
        // RobotBattleHandler accepts either one.
        gp.myPlayer.tag = "Player";
        gp.myPlayer.AddComponent<Collider>();
        gp.myPlayer.AddComponent<HeroCamera>();
        HeroCtrl hero = gp.myPlayer.AddComponent<HeroCtrl>();
        HeroControllerExtension heroExtension = gp.myPlayer.AddComponent<HeroControllerExtension>();
        hero.weaponInHand = Obj("weaponInHand", gp.myPlayer.transform, false);
        gp.miniGunFireHandler = Add<MiniGun_FireScript_Handler>("miniGun", gp.myPlayer.transform, false);
        gp.miniGunFireHandler2 = Add<MiniGun_FireScript_Handler>("miniGun2", gp.myPlayer.transform, false);
        gp.rocketLauncherHandler = Add<LauncherMechanics_Handler>("rocketLauncher", gp.myPlayer.transform, false);
        // The extension holds the same three weapon objects as the gameplay manager, all inactive
        // until ShowWeaponary turns them on.
        heroExtension.miniGun = gp.miniGunFireHandler.gameObject;
        heroExtension.miniGun2 = gp.miniGunFireHandler2.gameObject;
        heroExtension.rocketLauncher = gp.rocketLauncherHandler.gameObject;
        // The missile is an inactive root template; LauncherMechanics_Handler clones it, sets the
        // clone's target and activates only the clone.
        gp.rocketLauncherHandler.missile = Add<HomingMissile_Launcher>("missile", null, false).gameObject;
        // Added to the gameplay manager's own object, not to a child.
        gp.personSwitchingHandler = gp.gameObject.AddComponent<PersonSwitchingHandler>();
        gp.personSwitchingHandler.personInHand = Obj("personInHand", gp.myPlayer.transform, false);

        gp.playerCam = Add<ShakeCamera>("playerCam", null, false).gameObject;
        // The main camera and the player camera are one object.
        game.mainCam = gp.playerCam;
        gp.dustParticles = Obj("dustParticles", gp.myPlayer.transform, false);
        gp.robotDeathScene = Obj("robotDeathScene", null, false);
        gp.flareParticles = Obj("flareParticles", gp.robotDeathScene.transform);
        gp.jetToRobot = Obj("jetToRobot", null, false);
        gp.jetToRobot.AddComponent<Animation>().AddClip("TransferToRobot");
        gp.robotToJet = Obj("robotToJet", null, false);
        gp.robotToJet.AddComponent<Animation>().AddClip("TransferToJet");
        gp.robotConversionSound = Add<AudioSource>("robotConversionSound", gp.transform);
        gp.boostSound = Add<AudioSource>("boostSound", gp.transform);
        gp.timeToTransform = 1.5f;
        // Two textures of each kind, one per robot, matching the two robots in robotList.
        gp.robotBodyTexture = new[] { new Texture { name = "robotBody1" }, new Texture { name = "robotBody2" } };
        gp.robotHatTexture = new[] { new Texture { name = "robotHat1" }, new Texture { name = "robotHat2" } };
        gp.robotBody = new Material { name = "robotBody" };
        gp.robotHat = new Material { name = "robotHat" };

        // The screen: one pair of control panels under one parent, the dialogues and the maps.
        ui.controls = Obj("controls", ui.transform);
        ui.robotControls = Obj("robotControls", ui.controls.transform, false);
        ui.jetControls = Obj("jetControls", ui.controls.transform, false);
        game.robotControls = ui.robotControls;
        // One jet panel object is shared by three managers; game.robotControls and
        // ui.robotControls likewise share one object.
        game.jetControls = gp.jetControls = ui.jetControls;
        // The fly button has no field of its own; only its inactive icon is referenced.
        ui.flyingIcon = Obj("flyingIcon", Obj("flyButton", ui.robotControls.transform).transform, false);
        ui.rocketButton = Obj("rocketButton", ui.robotControls.transform);
        ui.pickUpButton = Obj("pickUpButton", ui.robotControls.transform, false);
        // game.convertToJetButton and gp.jetButton are the same inactive button.
        game.convertToJetButton = gp.jetButton = Obj("jetButton", ui.robotControls.transform, false);
        gp.robotButton = Obj("robotButton", ui.jetControls.transform);
        gp.boostButton = Obj("boostButton", ui.jetControls.transform);
        ui.healthBar = Add<Image>("healthBar", ui.transform);
        ui.enemyBarText = Add<Text>("enemyBar", ui.transform);
        ui.objectiveText = Add<Text>("objectiveDialogue", ui.transform, false);
        // The dialogue's Ok passes its own object to ObjectiveDialogueHandler's event.
        ui.objectiveText.gameObject.AddComponent<ObjectiveDialogueHandler>();
        ui.levelCompleteDialogue = Label("levelCompleteDialogue", ui.transform, "Level complete");
        ui.levelFailDialogue = Label("levelFailDialogue", ui.transform, "Level failed");
        ui.tutorialEndDialogue = Label("tutorialEndDialogue", ui.transform, "Tutorial done");
        // Each of the three end dialogues gets a LevelEndHandler for its Next and Restart.
        System.Array.ForEach(new[] { ui.levelCompleteDialogue, ui.levelFailDialogue, ui.tutorialEndDialogue }, d => d.AddComponent<LevelEndHandler>());
        ui.pauseMenu = Label("pauseMenu", ui.transform, "Paused");
        ui.pauseMenu.AddComponent<PauseHandler>();
        ui.loadingScreen = Label("loadingScreen", ui.transform, "Loading");
        // game.cityMap and gp.map are one label.
        game.cityMap = gp.map = Label("map", ui.transform, "City map");
        game.jetMap = Label("jetMap", ui.transform, "Jet map");

        // Levels are numbered 1 to 17 and stored at index n - 1, which LevelHandler reads back
        // through currentLevel - 1.
        levels.levels = new LevelHandler.Level[17];
        for (int n = 1; n <= 17; n++)
        {
            Transform level = Obj("level" + n, levels.transform, false).transform;
            // Enemies normally hang straight under the level; level 4 moves them under its robot
            // battle.
            Transform enemies = level;
            // Types are 3 for levels 1, 3, 5 and 7 and 1 otherwise, and every level gets four
            // objectives. Example: level 4 is type 1 with two enemies and weapons; level 1 is type
            // 3 with three enemies and no weapons.
            LevelHandler.Level l = levels.levels[n - 1] = new LevelHandler.Level
            {
                levelObject = level.gameObject,
                type = n == 1 || n == 3 || n == 5 || n == 7 ? 3 : 1,
                startPosition = Obj("start", level).transform,
                enemiesToKill = n == 4 ? 2 : 3,
                weaponary = n != 1,
                objectives = System.Array.ConvertAll(new[] { 1, 2, 3, 4 }, i => "Objective " + i + " of level " + n)
            };
            l.startPosition.position = new Vector3(0, 0, -5);
            // Levels 5 and 6 get an active drop spot; level 6 hands its spot to its
            // TriosLevelHandler.
            GameObject dropSpot = n == 5 || n == 6 ? Add<DropPerson>("dropSpot", level).gameObject : null;
            if (n == 1)
            {
                Add<TutorialHandler>("tutorial", level).steps = new[] { Label("step1", level, "Move"), Label("step2", level, "Fly"), Label("step3", level, "Fight") };
            }
            else if (n == 3)
            {
                Add<AccidentHandler>("accident", level);
                Add<HiestHandler>("heist", level);
                Add<petrolPumpBlastHandler>("petrolPump", level);
            }
            else if (n == 7)
            {
                Add<PersonHitHandler>("personHit", level);
                Add<AmbulanceHandler>("ambulance", level);
                Add<RoofTopFireHandler>("roofTopFire", level);
            }
            else if (n == 4)
            {
                enemies = Add<RobotBattleHandler>("robotBattle", level).transform;
            }
            else if (n == 5)
            {
                l.pickUpPosition = Add<PickUpHandler>("pickUpSpot", level).transform;
                // The waiting person stands at level 5's pick-up spot, and level 5 is the only
                // level that sets it.
                gp.personSwitchingHandler.waitingPerson = Obj("waitingPerson", l.pickUpPosition);
            }
            else if (n == 6)
            {
                TriosLevelHandler trios = level.gameObject.AddComponent<TriosLevelHandler>();
                // Three inactive spots, pickUpSpot1 to pickUpSpot3, which TriosLevelHandler turns
                // on one at a time.
                trios.pickUpSpots = System.Array.ConvertAll(new[] { 1, 2, 3 }, i => Add<PickUpHandler>("pickUpSpot" + i, level, false).gameObject);
                trios.dropSpot = dropSpot;
            }
            // Levels 3, 5 and 7 get a final spot; level 1, though also type 3, gets none.
            if (l.type == 3 && n > 1)
            {
                Add<FinalSpotHandler>("finalSpot", level);
            }
            for (int k = 0; k < l.enemiesToKill; k++)
            {
                // Level 4's enemies start inactive under the RobotBattleHandler, which turns on
                // all its children when the player arrives and reports their count; in every other
                // level they start active.
                GameObject enemy = Obj("enemy" + k, enemies, n != 4);
                // Enemy k stands at x = 8 + 8k, so three enemies stand at 8, 16 and 24.
                enemy.transform.position = new Vector3(8 + 8 * k, 0, 0);
                enemy.AddComponent<CharacterDamage>();
                // Enemies attack the robot's transform, not the jet's.
                enemy.AddComponent<NPCAttack>().player = gp.myPlayer.transform;
            }
        }
    }
}
