/*
 * Connects the on-screen interface to the game in two directions. Input methods such as Fly, Fire
 * or PickUp only raise a matching static event, so each does nothing until something has
 * subscribed. The other methods set the interface directly: the health and enemy bars, button and
 * panel states, and the dialogues, which ShowDialogue opens over hidden controls and ShowControls
 * closes again. UpdateHealthBar also raises the warning and death events from the health it is
 * given.
 */
using UnityEngine;
using UnityEngine.UI;

public class GpUiManager : MonoBehaviour
{
    public static event System.Action OnFlyPressed;
    public static event System.Action<bool> OnFirePressed;
    public static event System.Action OnEquipWeaponPressed;
    public static event System.Action OnRocketFirePressed;
    public static event System.Action OnPickUpPressed;
    public static event System.Action OnSwitchToRobotMode;
    public static event System.Action OnSwitchTojetMode;
    public static event System.Action OnBoost;
    public static event System.Action OnBoostDeactive;
    public static event System.Action DisableJoyStick;
    public static event System.Action StopRobotFlying;
    public static event System.Action ShowWarning;
    public static event System.Action CancelWarning;
    public static event System.Action OnRobotDied;

    public GameObject controls;
    public GameObject robotControls;
    public GameObject jetControls;
    public Image healthBar;
    public Text enemyBarText;
    public Text objectiveText;
    public GameObject levelCompleteDialogue;
    public GameObject levelFailDialogue;
    public GameObject tutorialEndDialogue;
    public GameObject pauseMenu;
    public GameObject loadingScreen;
    public GameObject rocketButton;
    public GameObject pickUpButton;
    public GameObject flyingIcon;
    bool robotDied;

    public void Fly()
    {
        OnFlyPressed?.Invoke();
    }

    public void Fire(bool pressed)
    {
        OnFirePressed?.Invoke(pressed);
    }

    public void EquipWeapon()
    {
        OnEquipWeaponPressed?.Invoke();
    }

    public void FireRocket()
    {
        OnRocketFirePressed?.Invoke();
    }

    public void PickUp()
    {
        OnPickUpPressed?.Invoke();
    }

    public void ToRobot()
    {
        OnSwitchToRobotMode?.Invoke();
    }

    public void ToJet()
    {
        OnSwitchTojetMode?.Invoke();
    }

    /// <summary>
    /// Pressing raises OnBoost and releasing raises OnBoostDeactive; the null check applies to
    /// whichever one is chosen.
    /// </summary>
    public void Boost(bool pressed)
    {
        (pressed ? OnBoost : OnBoostDeactive)?.Invoke();
    }

    /// <summary>
    /// Expects health as a fraction, like the health over maxHealth that HeroControllerExtension
    /// reports. Example: 0.2 fills a fifth and raises ShowWarning, again on every such call; 0.5
    /// raises CancelWarning only while GameConstants.isShowingWarning is set; 0 or less raises
    /// OnRobotDied only the first time for this instance, since robotDied is never cleared here.
    /// </summary>
    public void UpdateHealthBar(float health)
    {
        healthBar.fillAmount = health;
        if (health <= 0)
        {
            if (!robotDied)
            {
                robotDied = true;
                OnRobotDied?.Invoke();
            }
        }
        else if (health < 0.25f)
        {
            ShowWarning?.Invoke();
        }
        else if (GameConstants.isShowingWarning)
        {
            CancelWarning?.Invoke();
        }
    }

    // Every dialogue that opens over the controls stops the joystick first.
    void ShowDialogue(GameObject dialogue)
    {
        DisableJoyStick?.Invoke();
        // Hiding the controls parent also hides the robot and jet panels under it.
        controls.SetActive(false);
        dialogue.SetActive(true);
    }

    public void ShowObjectiveDialogue(string text)
    {
        objectiveText.text = text;
        ShowDialogue(objectiveText.gameObject);
    }

    /// <summary>
    /// Undoes ShowDialogue for any dialogue, though the joystick is not re-enabled here.
    /// </summary>
    public void ShowControls(GameObject dialogue)
    {
        dialogue.SetActive(false);
        controls.SetActive(true);
    }

    public void ShowLevelCompleteDialogue()
    {
        ShowDialogue(levelCompleteDialogue);
    }

    public void ShowLevelFailDialogue()
    {
        ShowDialogue(levelFailDialogue);
    }

    public void TutuorialEnd()
    {
        ShowDialogue(tutorialEndDialogue);
    }

    public void ShowLoading()
    {
        loadingScreen.SetActive(true);
    }

    public void SetLevelType(int type)
    {
        // The enemy bar is hidden for type 3 levels, which as built are levels 1, 3, 5 and 7.
        enemyBarText.gameObject.SetActive(type != 3);
    }

    public void UpdateEnemyBar(string text)
    {
        enemyBarText.text = text;
    }

    public void setRocketLauncherButton(bool on)
    {
        rocketButton.SetActive(on);
    }

    public void SetFlying(bool flying)
    {
        flyingIcon.SetActive(flying);
    }

    public void SetGamePaused(bool paused)
    {
        if (paused)
        {
            ShowDialogue(pauseMenu);
        }
        else
        {
            ShowControls(pauseMenu);
        }
        // A time scale of zero stops everything driven by Time.deltaTime, such as the gun and
        // enemy timers.
        Time.timeScale = paused ? 0 : 1;
    }

    public void RobotControlsActive()
    {
        robotControls.SetActive(true);
    }

    public void RobotControlsHide()
    {
        robotControls.SetActive(false);
    }

    public void JetControlsActive()
    {
        jetControls.SetActive(true);
    }

    public void JetControlsHide()
    {
        jetControls.SetActive(false);
    }

    public void ManagePickUp()
    {
        // Offering a pick-up also asks for the robot's flight to stop.
        pickUpButton.SetActive(true);
        StopRobotFlying?.Invoke();
    }

    public void HasPickedUp()
    {
        pickUpButton.SetActive(false);
    }
}
