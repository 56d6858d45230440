using UnityEngine;
using UnityEngine.SceneManagement;
using EasyMobile;

/// <summary>
/// Drives the title, controls, credits and shop screens before a run starts.
/// </summary>
public class ButtonManager : MonoBehaviour
{
    AudioManager sfx;
    public GameObject title;
    public GameObject credits;
    public GameObject controls;
    public GameObject shopUI;
    public ShopUIID shopID;
    TitleScreen mainScreen;
    public GameObject mainScreenCanvas;
    mirovia_cameraController myCam;
    public GameObject controls1;
    public GameObject controls2;

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    void Awake()
    {
        sfx = FindObjectOfType<AudioManager>();
        mainScreen = FindObjectOfType<TitleScreen>();
        myCam = FindObjectOfType<mirovia_cameraController>();
        // Title music starts here, so it begins as soon as this object loads.
        sfx.bgmSFX();
        shopID = FindObjectOfType<ShopUIID>();
        // The shop panel is found by its ShopUIID component, overriding any object assigned in the
        // inspector; a scene without one throws here.
        shopUI = shopID.gameObject;
    }

    /// <summary>
    /// Start is called on the frame when a script is enabled just before
    /// any of the Update methods is called the first time.
    /// </summary>
    void Start()
    {
        // Opening and closing the shop once activates the panel so its own startup runs, then
        // leaves it hidden; both calls also play the button sound.
        GoToShop();
        BackFromShop();
    }

    /// <summary>
    /// Go to shop screen.
    /// </summary>
    public void GoToShop()
    {
        sfx.PressButtonSFX();
        shopUI.SetActive(true);
    }

    /// <summary>
    /// Go back to title screen from shop screen.
    /// </summary>
    public void BackFromShop()
    {
        sfx.PressButtonSFX();
        shopUI.SetActive(false);
    }

    /// <summary>
    /// Go to how to play screen.
    /// </summary>
    public void ClickPlay()
    {
        sfx.PressButtonSFX();
        title.SetActive(false);
        // A saved GameLevel below 1 means the tutorial stage, so the first controls page is shown;
        // a missing key reads as 0.
        if (PlayerPrefs.GetInt("GameLevel") < 1)
        {
            controls1.SetActive(true);
            controls2.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("GameLevel") >= 1)
        {
            controls1.SetActive(false);
            controls2.SetActive(true);
        }
        controls.SetActive(true);
    }

    /// <summary>
    /// Activate main game canvas.
    /// </summary>
    public void TapOnControls()
    {
        // Title music is stopped explicitly because the game scene reuses the same AudioManager.
        sfx.bgm.GetComponent<AudioSource>().Stop();
        sfx.PressButtonSFX();
        mainScreen.level.SetActive(true);
        mainScreen.hud.SetActive(true);
        mainScreen.startSetup.SetActive(true);
        mainScreen.meta.SetActive(true);

        // Tells the camera controller to leave title behaviour before the player spawns.
        myCam.titleScreenOn = false;

        mainScreenCanvas.SetActive(false);

        mirovia_HD_GameManager stats = FindObjectOfType<mirovia_HD_GameManager>();
        stats.SpawnPlayer();

        // Resets time scale in case a pause or game over left it at 0.
        Time.timeScale = 1f;

        // is player in tutorial?
        if (PlayerPrefs.GetInt("GameLevel") >= 1)
        {
            // Tap-for-force is an unlock at GameLevel 1 and above, so tutorial players get it
            // disabled.
            myCam.GetComponent<Tapping>().enabled = true;
        }
        else
        {
            myCam.GetComponent<Tapping>().enabled = false;
        }
    }

    /// <summary>
    /// Go to credits screen.
    /// </summary>
    public void ClickCredits()
    {
        sfx.PressButtonSFX();
        title.SetActive(false);
        credits.SetActive(true);
    }

    /// <summary>
    /// Back to title screen from credits screen.
    /// </summary>
    public void GoTitle()
    {
        sfx.PressButtonSFX();
        credits.SetActive(false);
        title.SetActive(true);
    }

    /// <summary>
    /// Open leaderboard UI!!!
    /// </summary>
    public void ShowLeaderboards()
    {
        sfx.PressButtonSFX();
        //show leaderboard UI
        if (GameServices.IsInitialized())
        {
            GameServices.ShowLeaderboardUI();
        }
        else
        {
            // The first press only starts initialisation; the player must press again once it
            // finishes to see the leaderboard.
            GameServices.Init();
        }
    }
}
