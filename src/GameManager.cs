/*
 * Picks one of three scene states when the scene loads, using static GameConstants flags: level
 * selection, gameplay, or main menu. Each state activates its own scene objects and shows or hides
 * banners and ads. Gameplay starts either a cutscene setup that switches to robot controls and the
 * city map after seven seconds, or a jet setup that sets the flight speed after seven seconds. The
 * bannerNotVisible field links HideBanner to the delayed ShowBanner coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    public GameObject mainMenu;

    public GameObject[] ssDetails;

    public GameObject levelHandler;

    public GameObject gpManager;

    public GameObject gpUiManager;

    public GameObject Environment;

    public GameObject character;

    public GameObject npcManager;

    public GameObject mainCam;

    public GameObject robotControls;

    public GameObject jetControls;

    public GameObject cityMap;

    public GameObject jetMap;

    public GameObject convertToJetButton;

    public GameObject dailyAwardDialogue;

    /// <summary>
    /// Set by HideBanner and checked by ShowBanner after its delay; once true, the delayed banner
    /// is not shown.
    /// </summary>
    bool bannerNotVisible = false;
    void Awake()
    {
        // The flag is cleared after playing, so the splash movie plays only once while the static
        // value persists.
        if (GameConstants.splash)
        {
            Handheld.PlayFullScreenMovie("PelderixSplash.mp4", Color.black,
                FullScreenMovieControlMode.CancelOnInput);
            GameConstants.splash = false;
        }

        // Level selection takes priority; gameplay needs PlayLevel set and takeToMm clear; every
        // other flag combination opens the main menu.
        if (GameConstants.TakeToSs)
        {
            SetLevelSelection();
        }
        else if (GameConstants.PlayLevel == true && GameConstants.takeToMm == false)
        {
            SetGame();
        }
        else
        {
            SetMm();
        }
    }

    void OnEnable()
    {
        
    }

    void OnDisable()
    {
      
    }

    void SetLevelSelection()
    {
        ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " Back To Level Selection Screen.");
        // Clears all three routing flags, so the next load opens the main menu unless a flag is
        // set again.
        GameConstants.PlayLevel = false;
        SoundManager.instance.SetSelectionScreenMusic(true);
        GameConstants.TakeToSs = false;
        ConsoliPELDERIXUtills.showBanner();
        GameConstants.takeToMm = false;

        for (int i = 0; i < ssDetails.Length; i++)
        {
            ssDetails[i].SetActive(true);
        }
    }

    void SetGame()
    {
        HideBanner();
        // Cleared here so a reload with no new flags falls through to the main menu.
        GameConstants.PlayLevel = false;
        Environment.SetActive(true);
        levelHandler.SetActive(true);

        // These four levels use character child 1 with the main camera and the cutscene timer; all
        // others use child 0 with the camera off and jet controls.
        if (GameConstants.currentLevel == 1 || GameConstants.currentLevel == 4 || GameConstants.currentLevel == 10 || GameConstants.currentLevel == 14)
        {
            mainCam.SetActive(true);
            npcManager.SetActive(true);
            gpUiManager.SetActive(true);
            gpManager.SetActive(true);
            character.transform.GetChild(1).gameObject.SetActive(true);
            StartCoroutine(CutsceneControls());

        }
        else
        {
            mainCam.SetActive(false);
            npcManager.SetActive(true);
            gpUiManager.SetActive(true);
            gpManager.SetActive(true);
            character.transform.GetChild(0).gameObject.SetActive(true);
            StartCoroutine(JetSpeedControls());
            robotControls.SetActive(false);
            jetControls.SetActive(true);
            jetMap.SetActive(true);
        }
    }

    IEnumerator JetSpeedControls()
    {
        yield return new WaitForSeconds(7.0f);
        // Reaches the FlightSystem on the first grandchild of the character and sets its speed to
        // 40 after the seven-second wait.
        character.transform.GetChild(0).GetChild(0).gameObject.GetComponent<FlightSystem>().Speed = 40.0f;
    }

    void SetMm()
    {
        ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " Back To Main Menu.");
        // On the first menu visit the flag is false, so it is set and the banner waits five
        // seconds with no ad; later visits show the banner and the back-to-home ad at once.
        if (GameConstants.gameJustStarted == true)
        {
            ConsoliPELDERIXUtills.showBanner();
            
            ShowBackToHomeAd();
        }
        else
        {
            GameConstants.gameJustStarted = true;
            StartCoroutine(ShowBanner());
        }
        GameConstants.takeToMm = false;
        mainMenu.SetActive(true);

    }

    IEnumerator ShowBanner()
    {
        yield return new WaitForSeconds(5.0f);
        if (!bannerNotVisible)
        {
            ConsoliPELDERIXUtills.showBanner();
        }
    }

    void HideBanner()
    {
        bannerNotVisible = true;
        ConsoliPELDERIXUtills.hideBanner();
    }

    void ShowBackToHomeAd()
    {
        ConsoliPELDERIXUtills.showAd(1);
    }

    IEnumerator CutsceneControls()
    {
        // After seven seconds it hides the jet map and jet controls and enables the robot
        // controls, city map and convert button.
        yield return new WaitForSeconds(7.0f);
        jetMap.SetActive(false);
        convertToJetButton.SetActive(true);
        robotControls.SetActive(true);
        jetControls.SetActive(false);
        cityMap.SetActive(true);

    }
}
