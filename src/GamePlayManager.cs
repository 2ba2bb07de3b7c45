/*
 * Acts as the central hub for a gameplay scene, where the player switches between a robot on foot
 * and a jet. OnEnable subscribes private handlers to static events raised by level, UI, weapon,
 * enemy and player components, and OnDisable removes those subscriptions. Most handlers just
 * forward the event to the hero controller, the UI manager or a weapon handler. Kill counts are
 * compared with the level's target to start the level-complete flow. Robot and jet changes hide
 * one form, play a transformation animation on a separate object, and show the other form after
 * timeToTransform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first GamePlayManager to run Awake; a later one leaves it unchanged. The static
    /// EnemyDied reaches kill tracking through this field.
    /// </summary>
    public static GamePlayManager instance;
    HeroCamera playerCamera;
    HeroCtrl playerController;
    HeroControllerExtension playerControllerExtension;

    public GameObject myPlayer;

    public GameObject playerCam;
    ShakeCamera camObj;
    public GameObject dustParticles;

    public MiniGun_FireScript_Handler miniGunFireHandler;
    public MiniGun_FireScript_Handler miniGunFireHandler2;
    public LauncherMechanics_Handler rocketLauncherHandler;
    public GpUiManager gpUiManager;
    public PersonSwitchingHandler personSwitchingHandler;
    public LevelHandler levelHandler;

    /// <summary>
    /// Stored by SetPickUpPosition from LevelHandler or TriosLevelHandler and read by
    /// OnPickingPosition, so a pick-up event must arrive after a position has been set.
    /// </summary>
    Transform pickingUpPosition;

    /// <summary>
    /// Only SetEnemiesToKill sets the target, and only EnemyKilled changes the kill count;
    /// UpdateEnemyBar shows both.
    /// </summary>
    int totalEnemiesToKill;
    int enemiesKilledSoFar;
    /// <summary>
    /// Set by SetLevelType; when it equals 3, reaching the kill target does not complete the level.
    /// </summary>
    int currentLevelType;
    /// <summary>
    /// Both texture arrays are indexed by GameConstants.currentRobot in SetTexture, so each needs
    /// an entry at that index.
    /// </summary>
    public  Texture[] robotBodyTexture;
    public Texture[] robotHatTexture ;
    public  Material robotHat;
    public  Material robotBody;

    public GameObject jet;
    public GameObject jetcam;
    public GameObject jetToRobot;
    public GameObject robotToJet;
    public GameObject jetControls;
    public GameObject enemySpawner;
    public GameObject jetButton;
    public GameObject robotButton;
    public GameObject jetParent;
    public GameObject dummyEnv;
    public AudioSource robotConversionSound;
    Animation jetToRobotAnim;
    Animation robotToJetAnim;
    public GameObject boostButton;
    public AudioSource boostSound;
    public GameObject map;
    /// <summary>
    /// Seconds between starting a transformation animation and showing the target form, used by
    /// ActivateRobot and ActivateJet.
    /// </summary>
    public float timeToTransform;
    public GameObject robotDeathScene;
    public GameObject flareParticles;
    /// <summary>
    /// The events are static, so each subscription keeps this instance reachable from them until
    /// OnDisable removes it.
    /// </summary>
    void OnEnable()
    {
        LevelHandler.SetPickUpPosition += SetPickUpPosition;
        LevelHandler.SetLevelType += SetLevelType;
        LevelHandler.SetLevelObjectiveText += SetLevelObjectiveText;
        LevelHandler.ShowWeaponary += ShowWeaponary;
        LevelHandler.SetStartPosition += SetStartPosition;
        LevelHandler.SetEnemiesToKill += SetEnemiesToKill;
        RobotBattleHandler.SetEnemiesToKill += SetEnemiesToKill;
        RobotBattleHandler.ShowLevelObjective += ShowLevelObjective;
        

        
        GpUiManager.OnFlyPressed += OnFlyPressed;
        GpUiManager.OnFirePressed += OnFirePressed;
        GpUiManager.OnEquipWeaponPressed += OnEquipWeaponPressed;
        GpUiManager.OnRocketFirePressed += OnRocketFirePressed;
        GpUiManager.OnPickUpPressed += OnPickUpPressed;
        GpUiManager.DisableJoyStick += DisableJoyStick;
        GpUiManager.StopRobotFlying += StopRobotFlying;
        GpUiManager.ShowWarning += ShowWarning;
        GpUiManager.CancelWarning += CancelWarning;
        GpUiManager.OnRobotDied += OnRobotDied;


        LauncherMechanics_Handler.SetRocketButton += SetRocketButton;
        HeroControllerExtension.NormalizedHealthLeft += NormalizedHealthLeft;
        HeroControllerExtension.HasPickedUpPerson += HasPickedUpPerson;

        HeroControllerExtension.SwitchPersons += SwitchPersons;
        HeroControllerExtension.OnLandingEffect += OnLandingEffect;    
        

        NPCAttack.ConsumePlayerHealth += ConsumePlayerHealth;
        MiniGun_FireScript_Handler.GunBulletsFired += GunBulletsFired;
        MiniGun_FireScript_Handler.SetYAxis += SetYAxis;
        HomingMissile_Launcher.RocketFired += RocketFired;


        ObjectiveDialogueHandler.ShowControls += ShowControls;
        
        PickUpHandler.OnPickingPosition += OnPickingPosition;

		// Several level-specific handlers all route to ShowLevelObjective, which asks levelHandler
		// to set the objective text again.
		AccidentHandler.ShowLevelObjective += ShowLevelObjective;
        HiestHandler.ShowLevelObjective += ShowLevelObjective;
        petrolPumpBlastHandler.ShowLevelObjective += ShowLevelObjective;
        PersonHitHandler.ShowLevelObjective += ShowLevelObjective;
        AmbulanceHandler.ShowLevelObjective += ShowLevelObjective;
        RoofTopFireHandler.ShowLevelObjective += ShowLevelObjective; 


        FinalSpotHandler.LevelCompleteHandler += LevelCompleteHandler;
        TriosLevelHandler.ShowLevelObjective += ShowLevelObjective;


        CharacterDamage.EnemyKilled += EnemyKilled;

        LevelEndHandler.OnNextPressed += OnNextPressed;
        LevelEndHandler.OnRestartPressed += OnRestartPressed;
        HeroCtrl.RobotFlyingStopped += RobotFlyingStopped;


        PauseHandler.ShowGameControls += ShowControls;
        PauseHandler.OnRestartPressed += OnRestartPressed;


        TutorialHandler.LevelCompleteHandler += TutuorialEnd;
        TutorialHandler.DisableJoyStick += DisableJoyStick;


        TriosLevelHandler.OnExitPickingPosition += OnExitPickingPosition;
        TriosLevelHandler.SetPickUpPosition += SetPickUpPosition;
        DropPerson.OnDropingPosition += OnDropingPosition;
        GpUiManager.OnSwitchToRobotMode += ConverToRobot;
        GpUiManager.OnSwitchTojetMode += ConverToJet;
        GpUiManager.OnBoost += BoostActive;
        GpUiManager.OnBoostDeactive += BoostDeActive;


        
    }
    void OnDisable()
    {
        GpUiManager.OnFlyPressed -= OnFlyPressed;
        GpUiManager.OnFirePressed -= OnFirePressed;
        GpUiManager.OnEquipWeaponPressed -= OnEquipWeaponPressed;
        GpUiManager.OnRocketFirePressed -= OnRocketFirePressed;
        GpUiManager.OnPickUpPressed -= OnPickUpPressed;
        GpUiManager.DisableJoyStick -= DisableJoyStick;
        GpUiManager.StopRobotFlying -= StopRobotFlying;
        GpUiManager.CancelWarning -= CancelWarning;
        GpUiManager.ShowWarning -= ShowWarning;
        GpUiManager.OnRobotDied -= OnRobotDied;

        LauncherMechanics_Handler.SetRocketButton -= SetRocketButton;
        HeroControllerExtension.NormalizedHealthLeft -= NormalizedHealthLeft;
        HeroControllerExtension.HasPickedUpPerson -= HasPickedUpPerson;
        HeroControllerExtension.SwitchPersons -= SwitchPersons;
        HeroControllerExtension.OnLandingEffect -= OnLandingEffect;    

        NPCAttack.ConsumePlayerHealth -= ConsumePlayerHealth;
        MiniGun_FireScript_Handler.GunBulletsFired -= GunBulletsFired;
        MiniGun_FireScript_Handler.SetYAxis -= SetYAxis;
        HomingMissile_Launcher.RocketFired -= RocketFired;

        LevelHandler.SetLevelType -= SetLevelType;
        LevelHandler.SetLevelObjectiveText -= SetLevelObjectiveText;
        LevelHandler.ShowWeaponary -= ShowWeaponary;
        LevelHandler.SetStartPosition -= SetStartPosition;
        LevelHandler.SetPickUpPosition -= SetPickUpPosition;
        LevelHandler.SetEnemiesToKill -= SetEnemiesToKill;
        
        ObjectiveDialogueHandler.ShowControls -= ShowControls;

        PickUpHandler.OnPickingPosition -= OnPickingPosition;
        AccidentHandler.ShowLevelObjective -= ShowLevelObjective;
        HiestHandler.ShowLevelObjective -= ShowLevelObjective;
        petrolPumpBlastHandler.ShowLevelObjective -= ShowLevelObjective;
        PersonHitHandler.ShowLevelObjective -= ShowLevelObjective;
        AmbulanceHandler.ShowLevelObjective -= ShowLevelObjective;
        RoofTopFireHandler.ShowLevelObjective -= ShowLevelObjective;


        FinalSpotHandler.LevelCompleteHandler -= LevelCompleteHandler;
        TriosLevelHandler.ShowLevelObjective -= ShowLevelObjective;

        CharacterDamage.EnemyKilled -= EnemyKilled;

        LevelEndHandler.OnNextPressed -= OnNextPressed;
        LevelEndHandler.OnRestartPressed -= OnRestartPressed;
        HeroCtrl.RobotFlyingStopped -= RobotFlyingStopped;

        PauseHandler.ShowGameControls -= ShowControls;
        PauseHandler.OnRestartPressed -= OnRestartPressed;

        TutorialHandler.LevelCompleteHandler -= TutuorialEnd;
        TutorialHandler.DisableJoyStick -= DisableJoyStick;
        TriosLevelHandler.OnExitPickingPosition -= OnExitPickingPosition;
        TriosLevelHandler.SetPickUpPosition -= SetPickUpPosition;
        DropPerson.OnDropingPosition -= OnDropingPosition;
        RobotBattleHandler.SetEnemiesToKill -= SetEnemiesToKill;
        RobotBattleHandler.ShowLevelObjective -= ShowLevelObjective;

        GpUiManager.OnSwitchToRobotMode -= ConverToRobot;
        GpUiManager.OnSwitchTojetMode -= ConverToJet;
        GpUiManager.OnBoost -= BoostActive;
        GpUiManager.OnBoostDeactive -= BoostDeActive;

    }

    /// <summary>
    /// Components are cached from myPlayer and playerCam here, before any event can reach the
    /// handlers that use them. SetTexture applies the selected robot's skin at scene start.
    /// </summary>
    void Awake()
    {
        dummyEnv.SetActive(false);
        if (instance == null)
        {
            instance = this;

        }
        playerController = myPlayer.GetComponent<HeroCtrl>();
        playerControllerExtension = myPlayer.GetComponent<HeroControllerExtension>();
        playerCamera = myPlayer.GetComponent<HeroCamera>();

        camObj=playerCam.GetComponent<ShakeCamera>();
            SetTexture();

    }
    /// <summary>
    /// The first enemy-bar draw waits 10 s; SetEnemiesToKill and EnemyKilled redraw it at once. The
    /// transformation Animation components are only cached here, so ConverToRobot and ConverToJet
    /// need Start to have run.
    /// </summary>
    void Start()
    {
        SoundManager.instance.SetGp(true);
        StartCoroutine(UpdateEnemyBar(10.0f));
        robotToJetAnim = robotToJet.GetComponent<Animation>();
        jetToRobotAnim = jetToRobot.GetComponent<Animation>();
    }
    /// <summary>
    /// The death-scene object takes the robot's exact pose before the robot is hidden, so the swap
    /// happens in place.
    /// </summary>
    void OnRobotDied()
    {
        robotDeathScene.transform.position = myPlayer.transform.position;
        robotDeathScene.transform.rotation = myPlayer.transform.rotation;
        myPlayer.SetActive(false);
        robotDeathScene.SetActive(true);
        StartCoroutine(ManageDeathScene());
    }
    /// <summary>
    /// Plays a 6 s sequence: 4 s of spark sound, then the flares stop and the power-off sound plays
    /// for 2 s, and only then does the fail dialogue open.
    /// </summary>
    IEnumerator ManageDeathScene()
    {
        SoundManager.instance.PlaySparkSound(true);
        yield return new WaitForSeconds(4f);
        SoundManager.instance.PlaySparkSound(false);
        SoundManager.instance.PlayRobotOffSound(true);
        flareParticles.SetActive(false);
        yield return new WaitForSeconds(2f);
        SoundManager.instance.PlayRobotOffSound(false);
        gpUiManager.ShowLevelFailDialogue();
    }
    /// <summary>
    /// The shared isShowingWarning flag stops repeated calls during an active warning from stacking
    /// beeps or coroutines. OffBeepSound silences the beep after 10 s even if the flag is still
    /// set.
    /// </summary>
    void ShowWarning()
    {

        if (!GameConstants.isShowingWarning)
        {
            GameConstants.isShowingWarning = true;
            SoundManager.instance.PlayWarningBeepSound(true);
            StartCoroutine(DisplayWarning());
            StartCoroutine(OffBeepSound());
        }

    }
    /// <summary>
    /// Clearing the flag ends the DisplayWarning loop, because each new run checks the flag on
    /// entry. The robot textures are re-applied from GameConstants.currentRobot.
    /// </summary>
    void CancelWarning()
    {

        GameConstants.isShowingWarning = false;
        SoundManager.instance.PlayWarningBeepSound(false);
        StopCoroutine(DisplayWarning());
        SetTexture();

    }
    /// <summary>
    /// Loops by starting a fresh copy of itself every 1.5 s while the flag is set. A run already
    /// waiting finishes its waits even after a cancel, but the copy it starts then finds the flag
    /// cleared and ends.
    /// </summary>
    IEnumerator DisplayWarning()
    {

        if (GameConstants.isShowingWarning)
        {
            yield return new WaitForSeconds(0.75f);

            yield return new WaitForSeconds(0.75f);

            StartCoroutine(DisplayWarning());
        }

    }

    IEnumerator OffBeepSound()
    {
        yield return new WaitForSeconds(10f);
        SoundManager.instance.PlayWarningBeepSound(false);
    }
    /// <summary>
    /// Assigns the textures to the two material references rather than to a single renderer. Any
    /// renderer using those materials shows the change.
    /// </summary>
    void SetTexture()
    {
        robotHat.mainTexture = robotHatTexture[GameConstants.currentRobot];
        robotBody.mainTexture = robotBodyTexture[GameConstants.currentRobot];
    }
    /// <summary>
    /// Toggles flight from the current PlayerState(), then reads the state again after the call so
    /// the UI shows what the controller actually did.
    /// </summary>
    void OnFlyPressed()
    {
        if (!playerController.PlayerState())
        {
            playerController.StartFlying();
            SetFlying(playerController.PlayerState());
        }
        else
        {
            playerController.StopFlying();
            SetFlying(playerController.PlayerState());
        }

    }
    IEnumerator flyHandler()
    {
        yield return new WaitForSeconds(0.1f);
        playerController.doFly = !playerController.doFly;
        SetFlying(playerController.PlayerState());
    }
    /// <summary>
    /// Raised by the minigun handler to limit the hero camera's vertical angle range.
    /// </summary>
    void SetYAxis(int minY,int maxY)
    {
        playerCamera.minAngleY = minY;
        playerCamera.maxAngleY = maxY;
    }
    /// <summary>
    /// The same pressed or released state goes to both miniguns, so they start and stop firing
    /// together.
    /// </summary>
    void OnFirePressed(bool check)
    {
        

        miniGunFireHandler.fireButton_State(check);
        miniGunFireHandler2.fireButton_State(check);
    }

    void OnPickUpPressed()
    {
        playerController.PickUpPerson();
    }

    /// <summary>
    /// doCombat is flipped here and flipped back 0.1 s later by equipWeaponHandler. The controller
    /// therefore sees a brief pulse, and the flag ends at its starting value.
    /// </summary>
    void OnEquipWeaponPressed()
    {
        playerController.doCombat = !playerController.doCombat;
        StartCoroutine("equipWeaponHandler");

    }
    IEnumerator equipWeaponHandler()
    {
        yield return new WaitForSeconds(0.1f);
        playerController.doCombat = !playerController.doCombat;

    }
    void OnRocketFirePressed()
    {
        rocketLauncherHandler.rocketLauncher_Clicked();
    }
    void SetRocketButton(bool check)
    {
        gpUiManager.setRocketLauncherButton(check);
    }
    void ConsumePlayerHealth(float damage)
    {
        playerControllerExtension.ApplyDamage(damage);
    }
    void NormalizedHealthLeft(float healthLeft)
    {
        gpUiManager.UpdateHealthBar(healthLeft);
    }
    /// <summary>
    /// Integer Random.Range excludes its upper bound, so each hit deals 3 to 7 damage. The enemy
    /// must carry a CharacterDamage component.
    /// </summary>
    void GunBulletsFired(GameObject enemy)
    {
        Debug.Log("apply dimage GP ");
        enemy.GetComponent<CharacterDamage>().ApplyDamage(Random.Range(3,8), Vector3.zero, Vector3.zero, myPlayer.transform, true, false);
    }
    /// <summary>
    /// The missile object is removed before the 2000-point hit is applied to the enemy.
    /// </summary>
    void RocketFired(GameObject enemy,HomingMissile_Launcher referenceObject)
    {
        referenceObject.DestroyGameobject();
        
        enemy.GetComponent<CharacterDamage>().ApplyDamage(2000,Vector3.zero,Vector3.zero,myPlayer.transform,true,false);
    }

    void SetLevelType(int type)
    {
        currentLevelType = type;
        gpUiManager.SetLevelType(type);
    }
    void SetLevelObjectiveText(string objectiveText)
    {
        gpUiManager.ShowObjectiveDialogue(objectiveText);
    }
    void ShowControls(GameObject dialogueReference)
    {

        gpUiManager.ShowControls(dialogueReference);
    }
    void ShowWeaponary()
    {
        playerControllerExtension.ShowWeaponary();
    }
    /// <summary>
    /// On levels 1 and 4 the robot is placed at the start transform; on every other level the jet
    /// is placed there instead.
    /// </summary>
    void SetStartPosition(Transform startPosition)
    {
        if(GameConstants.currentLevel == 1 ||GameConstants.currentLevel == 4 )
        {
            myPlayer.transform.position = startPosition.position;
            myPlayer.transform.rotation = startPosition.rotation;            
        }
        else
        {
            jet.transform.position = startPosition.position;
            jet.transform.rotation = startPosition.rotation;
        }
    }
    void SetPickUpPosition(Transform pickingPosition)
    {

        pickingUpPosition = pickingPosition;

    }
    /// <summary>
    /// Snaps the robot to the stored pick-up transform and refreshes the flying indicator, since
    /// the controller's state may have changed.
    /// </summary>
    void OnPickingPosition()
    {
        gpUiManager.ManagePickUp();
        myPlayer.transform.position = pickingUpPosition.position;
        myPlayer.transform.rotation = pickingUpPosition.rotation;
        SetFlying(playerController.PlayerState());

    }
    void OnDropingPosition()
    {

    }
    void HasPickedUpPerson()
    {
        gpUiManager.HasPickedUp();
    }
    void SwitchPersons()
    {
        personSwitchingHandler.SwitchPersons();
    }
    /// <summary>
    /// Zeroes the controller's h and v input values, so movement stops until new input arrives.
    /// </summary>
    void DisableJoyStick()
    {
        playerController.h = 0;
        playerController.v = 0;
    }

    void ShowLevelObjective()
    {
        levelHandler.SetObjectiveText();

    }

    void LevelCompleteHandler()
    {
        gpUiManager.ShowLevelCompleteDialogue();
    }
    void TutuorialEnd()
    {
        gpUiManager.TutuorialEnd();
    }
    /// <summary>
    /// Sets only the target; the kill count keeps its value. The bar is redrawn without delay.
    /// </summary>
    void SetEnemiesToKill(int enemyCount)
    {
        totalEnemiesToKill = enemyCount;
        StartCoroutine(UpdateEnemyBar(0.0f));
    }

    /// <summary>
    /// For levels up to TotalLevels, completion fires only when the count equals the target
    /// exactly, so kills past the target do not fire it again. Levels 1, 4, 10 and 14 skip the jet
    /// end camera, and completion runs 2.5 s later through Invoke. Past TotalLevels, each time the
    /// target is reached the count resets to 0 and health rises by 10, plus another 10 unless on
    /// level 17. For example, with a target of 5 on such a level, the fifth kill gives +20 health
    /// and restarts the count. This branch does not redraw the bar.
    /// </summary>
    public void EnemyKilled()
    {
        enemiesKilledSoFar++;
        if (GameConstants.currentLevel <= GameConstants.TotalLevels)
        {
            StartCoroutine(UpdateEnemyBar(0.0f));
            if (enemiesKilledSoFar == totalEnemiesToKill)
            {
                if(currentLevelType != 3)
                {
                    if(GameConstants.currentLevel!=1&&GameConstants.currentLevel!=4 && GameConstants.currentLevel!=10 && GameConstants.currentLevel!=14)
                    {
                        StartCoroutine(JetEndCamActive());
                    }
                   
                    Invoke("LevelCompleteHandler", 2.5f);
                }
               
            }
        }
        else
        {
            if(enemiesKilledSoFar == totalEnemiesToKill)
            {
                enemiesKilledSoFar = 0;
                playerControllerExtension.AddHealth(10);
                if(GameConstants.currentLevel != 17)
                {
                    playerControllerExtension.AddHealth(10);
                }
                
            }
        }
    }
    /// <summary>
    /// Shows kills over target as text; 3 kills of 10 reads "3/10".
    /// </summary>
    IEnumerator UpdateEnemyBar(float wait)
    {
        yield return new WaitForSeconds(wait);
        gpUiManager.UpdateEnemyBar(enemiesKilledSoFar + "/" + totalEnemiesToKill);
    }
    /// <summary>
    /// Next and Restart both show the loading screen and reload the same GamePlay scene.
    /// </summary>
    void OnNextPressed()
    {

        
            gpUiManager.ShowLoading();
            Application.LoadLevel("GamePlay");
        
    }
    void OnRestartPressed()
    {


        gpUiManager.ShowLoading();
        Application.LoadLevel("GamePlay");
    }
    void StopRobotFlying()
    {
        playerController.StopFlying();
    }
    void SetFlying(bool value)
    {
        gpUiManager.SetFlying(value);
    }
    void SetGamePaused(bool value)
    {
        gpUiManager.SetGamePaused(value);
    }
    /// <summary>
    /// The controller reports a landing, and the flying indicator is resynced from its state.
    /// </summary>
    void RobotFlyingStopped()
    {

        SetFlying(playerController.PlayerState());
    }
    /// <summary>
    /// Hides the carried person first, then returns the controller to its normal mode.
    /// </summary>
    void OnExitPickingPosition()
    {

        personSwitchingHandler.HidePersonInHand();
        playerController.GotoNormalMode();

    }
    /// <summary>
    /// Turns on the dust and shakes the camera at intensity 0.2. The dust is turned off 0.5 s later
    /// by HideParticles.
    /// </summary>
    void OnLandingEffect()
    {
        Debug.Log("ShakingCam");
        dustParticles.SetActive(true);
        camObj.shakeIntensity = 0.2f;
        camObj.DoShake();
        StartCoroutine(HideParticles());
    }
    IEnumerator HideParticles()
    {
        yield return new WaitForSeconds(0.5f);
        dustParticles.SetActive(false);
    }

    /// <summary>
    /// Assumes instance is set, so it can only be called after a GamePlayManager has run Awake.
    /// </summary>
    public static void EnemyDied()
    {
        instance.EnemyKilled();
    }

    /// <summary>
    /// The jet slows to speed 5, and robotButton is hidden so the change cannot be started again
    /// mid-animation. The transformation object copies the jet's local pose, raised 1 unit, and
    /// plays at double speed. Copying local values puts objects at the same spot only if the jet,
    /// the transformation objects and the robot share a parent.
    /// </summary>
    public void ConverToRobot()
    {
        jet.GetComponent<FlightSystem>().Speed = 5;
        robotButton.SetActive(false);
        robotConversionSound.Play();
        gpUiManager.JetControlsHide();
        jetToRobot.transform.localPosition = jet.transform.localPosition;
        jetToRobot.transform.localRotation = jet.transform.localRotation;
        jetToRobot.transform.localPosition = new Vector3(jetToRobot.transform.localPosition.x,jetToRobot.transform.localPosition.y +1,jetToRobot.transform.localPosition.z);
        jetToRobot.SetActive(true);
        jetToRobotAnim["TransferToRobot"].speed = 2;
        jetToRobotAnim.Play("TransferToRobot");
        jet.SetActive(false);
        jetcam.SetActive(false);
        StartCoroutine(ActivateRobot());
    }
    /// <summary>
    /// After timeToTransform the robot takes the animated object's pose and its controls and map
    /// are shown. jetButton appears only 2 s later, which blocks an immediate switch back.
    /// </summary>
    IEnumerator ActivateRobot()
    {

        yield return new WaitForSeconds(timeToTransform);
        myPlayer.transform.localPosition = jetToRobot.transform.localPosition;
        myPlayer.transform.localRotation = jetToRobot.transform.localRotation;
        // Only the yaw carries over so the robot stands upright.
        myPlayer.transform.localRotation = Quaternion.Euler(0, myPlayer.transform.localEulerAngles.y, 0);
        playerCam.SetActive(true);
        myPlayer.SetActive(true);       
        jetToRobot.SetActive(false);       
        gpUiManager.RobotControlsActive();
        map.SetActive(true);
        yield return new WaitForSeconds(2f);
        jetButton.SetActive(true);

    }
    /// <summary>
    /// On levels 1, 4, 10 and 14 jetParent is switched on before the jet is used. The
    /// transformation object copies the robot's local pose raised 2 units, and the robot, its
    /// camera and the map are hidden while the animation plays.
    /// </summary>
    public void ConverToJet()
    {
        if (GameConstants.currentLevel==1 || GameConstants.currentLevel==4 || GameConstants.currentLevel == 10 || GameConstants.currentLevel==14)
        {
            jetParent.SetActive(true);
        }
        jetButton.SetActive(false);
        robotToJet.transform.localPosition = myPlayer.transform.localPosition;
        robotToJet.transform.localRotation = myPlayer.transform.localRotation;
        gpUiManager.RobotControlsHide();
        robotToJet.transform.localPosition = new Vector3(robotToJet.transform.localPosition.x, robotToJet.transform.localPosition.y + 2, robotToJet.transform.localPosition.z);
        jet.GetComponent<FlightSystem>().Speed = 5;
        robotConversionSound.Play();
        robotToJet.SetActive(true);
        robotToJetAnim["TransferToJet"].speed = 2;
        robotToJetAnim.Play("TransferToJet");
        
        myPlayer.SetActive(false);
        playerCam.SetActive(false);
        map.SetActive(false);
        StartCoroutine(ActivateJet());
    }
    /// <summary>
    /// The jet appears at speed 5, rises to 10 after 2 s, and robotButton returns after another 2
    /// s. That is 4 s in total after the jet is shown.
    /// </summary>
    IEnumerator ActivateJet()
    {

        yield return new WaitForSeconds(timeToTransform);
        jet.transform.localPosition = robotToJet.transform.localPosition;
        jet.transform.localRotation = robotToJet.transform.localRotation;
        jetcam.SetActive(true);
        jet.SetActive(true);
        jet.GetComponent<FlightSystem>().Speed = 5;

        robotToJet.SetActive(false);       
        gpUiManager.JetControlsActive();

        yield return new WaitForSeconds(2f);
        jet.GetComponent<FlightSystem>().Speed = 10;
        yield return new WaitForSeconds(2f);
        robotButton.SetActive(true);

    }

    /// <summary>
    /// Sets speed 150, turns on the effect under the jet's sixth child, and enables chromatic
    /// aberration on the jet camera's post-processing profile.
    /// </summary>
    public void BoostActive()
    {
        jetcam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.chromaticAberration.enabled = true;
        jet.transform.GetChild(5).GetChild(0).gameObject.SetActive(true);
        boostSound.Play();
        Debug.Log(jet.GetComponent<FlightSystem>().Speed);
        jet.GetComponent<FlightSystem>().Speed = 150;
    }

    /// <summary>
    /// Speed is set to 40 rather than the value it had before the boost.
    /// </summary>
    public void BoostDeActive()
    {
        jet.transform.GetChild(5).GetChild(0).gameObject.SetActive(false);
        jetcam.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.chromaticAberration.enabled = false;
        jet.GetComponent<FlightSystem>().Speed = 40;
    }
    /// <summary>
    /// Switches from the jet camera to the object at the jet's tenth child and hides the jet
    /// controls. After 0.2 s, time slows to 0.6. WaitForSeconds counts scaled time, so the 2 s
    /// slow-motion lasts about 3.3 real seconds before normal speed returns. The Invoke from
    /// EnemyKilled also uses scaled time, so the completion dialogue is reached during the
    /// slow-down.
    /// </summary>
    IEnumerator JetEndCamActive()
    {
        jet.transform.GetChild(9).gameObject.SetActive(true);
        jetcam.SetActive(false);
        gpUiManager.JetControlsHide();
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 0.6f;
        yield return new WaitForSeconds(2f);
        Time.timeScale = 1f;
    }
}
