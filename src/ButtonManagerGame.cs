using UnityEngine;
using UnityEngine.SceneManagement;
using EasyMobile;

/// <summary>
/// In-game pause, restart, shop and home buttons.
/// </summary>
public class ButtonManagerGame : MonoBehaviour
{
    AudioManager sfx;
    public static bool isPaused = false;
    public GameObject pauseMenuUI;
    public mirovia_HD_GameManager myStats;
    public mirovia_cupSpawner cupSpawner;
    public TitleScreen mainScreen;
    public GameObject shopUI;
    public ShopManager shop;
    public GameObject whiteBowl;
    public GameObject hook;
    public mirovia_floor myFloor;
    public GameObject hookStartPos;
    public GameObject bowlStartPos;
    public GameObject camStartPos;
    public GameObject myCam;
    public mirovia_dropcontroller myDrop;

    /// <summary>
    /// Start is called on the frame when a script is enabled just before
    /// any of the Update methods is called the first time.
    /// </summary>
    void Start()
    {
        sfx = FindObjectOfType<AudioManager>();
        myStats = FindObjectOfType<mirovia_HD_GameManager>();
        mainScreen = FindObjectOfType<TitleScreen>();
        myFloor = FindObjectOfType<mirovia_floor>();
        shop = FindObjectOfType<ShopManager>();

        if (GameServices.IsInitialized())
        {
            // Submits the stored best score on start so the leaderboard catches up with scores
            // saved offline.
            GameServices.ReportScore(PlayerPrefs.GetInt("HighScore"), EM_GameServicesConstants.Leaderboard_BestScore, null);
        }
    }

    void Update()
    {
        // check for drop controller during drop
        if (myDrop == null)
        {
            // The drop controller may not exist until a drop begins, so it is searched for every
            // frame until found.
            myDrop = FindObjectOfType<mirovia_dropcontroller>();
        }
    }

    /// <summary>
    /// Cleans all game objects with set tags;
    /// </summary>
    public void CleanUpLevel()
    {
        // Destroy takes effect at the end of the frame, so restart code that runs next in the same
        // frame can still see these objects.
        GameObject[] bowlObj = GameObject.FindGameObjectsWithTag("Bowl");
        foreach (GameObject bowlEm in bowlObj)
        {
            Destroy(bowlEm);
        }

        GameObject[] honeyObj = GameObject.FindGameObjectsWithTag("Honey");
        foreach (GameObject honeyEm in honeyObj)
        {
            Destroy(honeyEm);
        }

        GameObject[] pickupObj = GameObject.FindGameObjectsWithTag("Pickup");
        foreach (GameObject pickupEm in pickupObj)
        {
            Destroy(pickupEm);
        }
    }

    /// <summary>
    /// Restarts game while paused , no score reset.
    /// </summary>
    public void RestartPause()
    {
        sfx.PressButtonSFX();

        // cleanup level
        CleanUpLevel();

        // position all essentials
        hook.transform.position = hookStartPos.transform.position;
        // A fresh starting bowl replaces the one destroyed with the "Bowl" tag above.
        Instantiate(whiteBowl, bowlStartPos.transform.position, transform.rotation);
        myCam.transform.position = camStartPos.transform.position;

        // move floor back up
        if (myFloor == null)
        {
            myFloor = FindObjectOfType<mirovia_floor>();
        }
        // The floor cached at Start may be gone, so it is looked up again before being raised.
        myFloor.FloorMovingUp();

        // reset stats
        myStats.lives = 3;
        // Awake is called by hand to rerun the manager's stat initialisation; lives is set before
        // it, so Awake may override it.
        myStats.Awake();
        myStats.trace.SetActive(true);
        myStats.SpawnPlayer();

        // off pause
        myStats.pauseMenuUI.SetActive(false);
        // Unpauses last, after everything is repositioned, so nothing moves in between.
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Restarts the whole scene; score reset is called.
    /// </summary>
    public void RestartScene()
    {
        Debug.Log("Restart scene");
        sfx.PressButtonSFX();

        // cleanup level
        CleanUpLevel();

        // position all essentials
        if (myStats == null)
        {
            myStats = FindObjectOfType<mirovia_HD_GameManager>();
        }
        hook.transform.position = hookStartPos.transform.position;
        Instantiate(whiteBowl, bowlStartPos.transform.position, transform.rotation);
        myCam.transform.position = camStartPos.transform.position;

        // move floor back up
        if (myFloor == null)
        {
            myFloor = FindObjectOfType<mirovia_floor>();
        }
        myFloor.FloorMovingUp();

        // reset stats
        myStats.lives = 3;
        myStats.Awake();
        myStats.trace.SetActive(true);
        myStats.SpawnPlayer();

        // disable score/loot board
        myStats.scoreBoard.SetActive(false);
        // Clearing these lets the next run show its own score board and high-score notice.
        myStats.scoreBoardOn = false;
        myStats.highScoreBeaten = false;

        // tutorial mode?
        if (PlayerPrefs.GetInt("GameLevel") >= 1)
        {
            myCam.GetComponent<Tapping>().enabled = true;
        }
        else
        {
            myCam.GetComponent<Tapping>().enabled = false;
        }

        // off pause
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Resumes the game!
    /// </summary>
    public void Resume()
    {
        sfx.PressButtonSFX();
        myStats.pauseMenuUI.SetActive(false);
        // Both the flag and the time scale are restored; Pause only sets time scale, so isPaused
        // is not kept in sync here.
        Time.timeScale = 1f;
        myStats.inShop = false;
    }

    /// <summary>
    /// Pause the game!
    /// </summary>
    public void Pause()
    {
        sfx.PauseSFX();
        myStats.pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Goes to shop screen. Opens shopUI.
    /// </summary>
    public void GoToShop()
    {
        sfx.PressButtonSFX();
        shopUI.SetActive(true);
    }

    /// <summary>
    /// Leaves shop screen. Closes shopUI.
    /// </summary>
    public void BackFromShop()
    {
        sfx.PressButtonSFX();
        shopUI.SetActive(false);
    }

    /// <summary>
    /// Loads title scene.
    /// </summary>
    public void GoHome()
    {
        sfx.PressButtonSFX();
        Time.timeScale = 1f;
        // Reloading the active scene brings back the title state; time scale must be reset first
        // because it survives scene loads.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Shows leaderboard ui.
    /// </summary>
    public void ShowLeaderboards()
    {
        sfx.PressButtonSFX();
        //show leaderboard UI
        if (GameServices.IsInitialized())
        {
            GameServices.ReportScore(PlayerPrefs.GetInt("HighScore"), EM_GameServicesConstants.Leaderboard_BestScore, null);
            GameServices.ShowLeaderboardUI();
        }
        else
        {
            GameServices.Init();
        }
    }
}
