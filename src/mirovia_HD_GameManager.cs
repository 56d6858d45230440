using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EasyMobile;


/// <summary>
/// Central state for one run: lives, score, landed cups, bonus feedback, stored highs and totals,
/// and the game-over scoreboard. Other scripts write its public fields directly.
/// </summary>
public class mirovia_HD_GameManager : MonoBehaviour
{

    // prefab selection
    public GameObject honeyDrop;
    public int selectPrefab;
    /// <summary>
    /// Indexed by the "PlayerIndex" pref in SpawnPlayer, so it needs one entry for every index that
    /// pref can hold.
    /// </summary>
    public GameObject[] playerPrefabs;

    // Scripts References
    mirovia_hookController myHook;
    mirovia_dropcontroller myDrop;

    // Current score
    public int score = 0;

    // Player state
    public bool playerDead;

    // Lives system
    public int lives = 3;
    /// <summary>
    /// Holds the lives value already handled, so Update clears the feedback once per lost life
    /// instead of every frame.
    /// </summary>
    public int previousLives;

    // Bowl properties and bowl ref
    public int bowlCounter = 0;
    /// <summary>
    /// Hold the score and cup count already added to the stored totals. Update adds only the gain
    /// since these, so each point or cup counts once.
    /// </summary>
    private int previousScore, previousBowl;

    public int totalBowlsCounter = 0;
    public int totalPointsCounter = 0;


    // Bonus values from bounces and pickups
    public int scoreToAdd;
    /// <summary>
    /// Applied in AddScore only while gotPickUp is true.
    /// </summary>
    public int scoreToMultiply = 2;
    public bool gotPickUp;

    // Used to clean the text from the bonus points after a while
    float eraseCounter;
    /// <summary>
    /// Seconds the bonus feedback stays up once eraseStart is set.
    /// </summary>
    public float eraseTime = 2f;
    public bool eraseStart;

    // References to other scripts
    mirovia_HD_wall myWall;
    mirovia_tea mySoup;

    // Lives tracker
    [Header("Lives UI")]
    public GameObject live1;
    public GameObject live2;
    public GameObject live3;
    public GameObject live1Tofu;
    public GameObject live2Tofu;
    public GameObject live3Tofu;
    public GameObject live1Rice;
    public GameObject live2Rice;
    public GameObject live3Rice;

    // HUD ui references
    [Header("HUD Texts")]
    public Text scoreTxt;
    public Text highScore;
    public Text bowls;
    public Text highBowls;
    public Text totalBowls;
    public Text totalPoints;
    public Text totalXpToSpend;
    public Text fbTxt;
    public Text fbTxtShadow;

    // Score board references
    [Header("ScoreBoard HUD")]
    public GameObject scoreBoard;
    public GameObject trace;
    public Text bowlsSb;
    public Text scoreSb;
    public Text hscoreSb;
    public Text xpSbText;

    // Progression tracker
    [Header("Game Progression Tracker")]
    public bool highScoreBeaten;
    public bool scoreBoardOn;
    public bool maxLvlAll;

    //SFX
    AudioManager sfx;

    // used for counter to respawn to prevent from spamming the prefab
    float dropDeadTimer;

    // Access to the cupSpawer. Used to pass a new level to the spawner.
    mirovia_HD_cup myBowl;
    mirovia_cupSpawner mySpawner;

    // Menu and Upgrades
    public GameObject pauseMenuUI;
    public GameObject shopUI;
    public Text xpText;
    public int xpToSpend;
    public int xpSpent;
    public bool inShop;
    ShopManager shop;

    /// <summary>
    /// FindObjectOfType only finds objects present when Awake runs. The drop may be absent here, so
    /// Update looks for it again. Missing PlayerPrefs keys read as 0.
    /// </summary>
    public void Awake()
    {

        myHook = FindObjectOfType<mirovia_hookController>();
        myWall = FindObjectOfType<mirovia_HD_wall>();
        mySoup = FindObjectOfType<mirovia_tea>();
        myDrop = FindObjectOfType<mirovia_dropcontroller>();
        sfx = FindObjectOfType<AudioManager>();

        // Load HUD highscores and totals
        highScore.text = PlayerPrefs.GetInt("HighScore").ToString();
        highBowls.text = PlayerPrefs.GetInt("HighBowls").ToString();
        totalBowls.text = PlayerPrefs.GetInt("TotalBowls").ToString();
        totalPoints.text = PlayerPrefs.GetInt("TotalPoints").ToString();
        totalXpToSpend.text = PlayerPrefs.GetInt("TotalXpToSpend").ToString();
        // Mirrors the stored total. ScoreBoard adds the run's experience and writes it back.
        xpToSpend = PlayerPrefs.GetInt("TotalXpToSpend");
        xpSpent = PlayerPrefs.GetInt("TotalXpSpent");


        scoreBoardOn = false;


        // Player is made alive. This helps with Respawning speeds. 
        playerDead = false;


        // Load the Lives reference into the previousLives so the comparison between them can happen.
        previousLives = lives;

        // Eraser of texts
        eraseCounter = eraseTime;
        fbTxt.text = string.Empty;

        // References to other scripts
        myBowl = FindObjectOfType<mirovia_HD_cup>();
        mySpawner = FindObjectOfType<mirovia_cupSpawner>();
        // Shows the three icons of the chosen character only. Update then hides them one by one as
        // lives drop.
        UpdateHUDLives();
        score = 0;
        previousScore = 0;
        highScoreBeaten = false;
        bowlCounter = 0;
        previousBowl = 0;

    }


    // Use this for initialization
    void Start()
    {
        
       
    }

    // Update is called once per frame
    void Update()
    {
        // Update the score UI text
        scoreTxt.text = string.Empty + score;

        // Update bowls UI text
        bowls.text = bowlCounter + " ";

        // Update fbTxt and Shadow so they match
        fbTxtShadow.text = fbTxt.text;

        // Updates how much is available to spend. 
        totalXpToSpend.text = xpToSpend + " experience";

        // Check if the player is on the scene
        if (!scoreBoardOn && myDrop == null)
        {
            // Searched again only while no drop is known and the game is not over, so a destroyed
            // drop gets replaced.
            myDrop = FindObjectOfType<mirovia_dropcontroller>();

            // If there is no honey in the scene. Start the SpawnCounter and Spawn when timer hits the max
            if (myDrop == null)
            {

                // A new drop spawns once about 3 seconds of frame time have passed with none in
                // the scene. Resetting the timer after spawning allows one spawn per gap.
                if (dropDeadTimer >= 3)
                {
                    //Clear the Points and bonus feedback on hit by setting a empty string.
                    ClearFBText();
                    // Reset the bonus
                    ResetBonus();
                    // Spawn. 
                    SpawnPlayer();
                    dropDeadTimer = 0;
                }
                dropDeadTimer += Time.deltaTime;
            }

        }


        //Clear the points and bonus feedback when clearing a life
        if (lives < previousLives)
        {
            // Set the score and bonus text to empty string
            ClearFBText();

            // A lost life also cancels any pending bounce or pickup bonus, so it can't carry over
            // to the next drop.
            ResetBonus();

            // Set the previous lives comparator to the current one so the code does not repeat
            previousLives = lives;

        }


        // Update the lives UI. Hide the extra lives.


        if (lives == 3)
        {
            // Each branch touches only the icons of the chosen character. Lives outside 0 to 3
            // change nothing here.
            if (PlayerPrefs.GetInt("PlayerIndex") == 0)
                live3.SetActive(true);
            if (PlayerPrefs.GetInt("PlayerIndex") == 1)
                live3Tofu.SetActive(true);
            if (PlayerPrefs.GetInt("PlayerIndex") == 2)
                live3Rice.SetActive(true);
        }
        if (lives == 2)
        {
            if (PlayerPrefs.GetInt("PlayerIndex") == 0)
                live3.SetActive(false);
            if (PlayerPrefs.GetInt("PlayerIndex") == 1)
                live3Tofu.SetActive(false);
            if (PlayerPrefs.GetInt("PlayerIndex") == 2)
                live3Rice.SetActive(false);
        }
        if (lives == 1)
        {
            if (PlayerPrefs.GetInt("PlayerIndex") == 0)
                live2.SetActive(false);
            if (PlayerPrefs.GetInt("PlayerIndex") == 1)
                live2Tofu.SetActive(false);
            if (PlayerPrefs.GetInt("PlayerIndex") == 2)
                live2Rice.SetActive(false);
        }
        if (lives == 0)
        {   if (PlayerPrefs.GetInt("PlayerIndex") == 0)
                live1.SetActive(false);
            if (PlayerPrefs.GetInt("PlayerIndex") == 1)
                live1Tofu.SetActive(false);
            if (PlayerPrefs.GetInt("PlayerIndex") == 2)
                live1Rice.SetActive(false);
        }


        // Release S to fade the totals out.
        if (Input.GetKeyUp("s"))
        {
            // On release, score, high score and cups stay opaque and the totals become
            // transparent.
            ShowStats();
        }

        // Press S to show all Stats
        if (Input.GetKeyDown("s"))
        {
            // While the key is held, every stat is fully opaque.
            HideStats();
        }

        // Press P to reset player and ui info
        if (Input.GetKeyDown(KeyCode.P))
        {
            // Wipes every PlayerPrefs key, including high scores, totals and experience, then
            // reloads the scene.
            Reset();
        }

        // ***********HIGHSCORE STUFF**************

        // If it is greater than the highscore.
        if (score > PlayerPrefs.GetInt("HighScore", 0))
        {
            // Update the playerPrefs by deleting the previous highscore and creating a new one.
            PlayerPrefs.SetInt("HighScore", score);

            // Update the highscore UI HUD
            highScore.text = score.ToString();

            // Used for scoreboard
            highScoreBeaten = true;
        }
        // If it is greater than High Bowls
        if (bowlCounter > PlayerPrefs.GetInt("HighBowls", 0))
        {
            // Update playerpref
            PlayerPrefs.SetInt("HighBowls", bowlCounter);

            // Update ui hud
            highBowls.text = bowlCounter + " HighBowls";

        }

        // Check if the score is greather than previous total then add the difference to the playerPrefs total etc
        if (score > previousScore)
        {
            // Points gained since the last check. For example, score 12 with previousScore 7 adds
            // 5 to TotalPoints.
            int pointsGained = score - previousScore;
            // Update the totalPoints in playerPref by adding the difference to the stored total
            PlayerPrefs.SetInt("TotalPoints", PlayerPrefs.GetInt("TotalPoints") + pointsGained);

            // update the totalPoints UI.
            totalPoints.text = PlayerPrefs.GetInt("TotalPoints") + " Total Score";
            previousScore = score;
        }
        // Check if the bowl is greather than previous total then add the difference to the playerPrefs etc
        if (bowlCounter > previousBowl)
        {
            // Update the totalBowls in playerPref by adding the new bowls to the stored total
            PlayerPrefs.SetInt("TotalBowls", PlayerPrefs.GetInt("TotalBowls") + (bowlCounter - previousBowl));

            // update the totalBowls UI
            totalBowls.text = PlayerPrefs.GetInt("TotalBowls") + " Total Bowls";

            previousBowl = bowlCounter;
        }


        //Used to clean the text from the bonus points when a bonus is given per bounce
        if (eraseStart)
        {
            // The countdown runs only while eraseStart is set. eraseTime is restored after each
            // clear, so the next bonus gets the full time.
            if (eraseCounter <= 0)
            {
                fbTxt.text = string.Empty;
                eraseStart = false;
                eraseCounter = eraseTime;
            }
            eraseCounter -= Time.deltaTime;
        }
    }

    // Update the HUD lives
    public void UpdateHUDLives()
    {
        // Show active lives
        if (PlayerPrefs.GetInt("PlayerIndex") == 0)
        {
            // Any index other than 0, 1 or 2 leaves all nine icons as they were.
            live1.SetActive(true);
            live2.SetActive(true);
            live3.SetActive(true);

            // Hide inactive lives tofu
            live1Tofu.SetActive(false);
            live2Tofu.SetActive(false);
            live3Tofu.SetActive(false);

            // Hide inactive lives rice
            live1Rice.SetActive(false);
            live2Rice.SetActive(false);
            live3Rice.SetActive(false);
        }
        if (PlayerPrefs.GetInt("PlayerIndex") == 1)
        {
            live1Tofu.SetActive(true);
            live2Tofu.SetActive(true);
            live3Tofu.SetActive(true);

            // Hide inactive lives chicken
            live1.SetActive(false);
            live2.SetActive(false);
            live3.SetActive(false);
            // Hide inactive lives rice
            live1Rice.SetActive(false);
            live2Rice.SetActive(false);
            live3Rice.SetActive(false);
        }

        if (PlayerPrefs.GetInt("PlayerIndex") == 2)
        {

            live1Rice.SetActive(true);
            live2Rice.SetActive(true);
            live3Rice.SetActive(true);

            // Hide inactive lives tofu
            live1Tofu.SetActive(false);
            live2Tofu.SetActive(false);
            live3Tofu.SetActive(false);
            // Hide inactive lives chicken
            live1.SetActive(false);
            live2.SetActive(false);
            live3.SetActive(false);

        }
    }


    //Resets the scene and deletes all playerprefs. TESTER ONLY
    public void Reset()
    {
        // Logs the stored experience before and after DeleteAll. The second read returns 0 because
        // the key is gone.
        Debug.Log(PlayerPrefs.GetInt("TotalXpToSpend").ToString());
        PlayerPrefs.DeleteAll();
        Debug.Log(PlayerPrefs.GetInt("TotalXpToSpend").ToString());
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }

    //Shows the current stats and fades the totals out
    public void ShowStats()
    {
        // Set the alpha channel of the current stats to full and of the totals to zero
        scoreTxt.color = new Color(255, 255, 255, 255);
        highScore.color = new Color(255, 255, 255, 255);
        bowls.color = new Color(255, 255, 255, 255);
        highBowls.color = new Color(255, 255, 255, 0);
        totalBowls.color = new Color(255, 255, 255, 0);
        totalPoints.color = new Color(255, 255, 255, 0);
        totalXpToSpend.color = new Color(255, 255, 255, 0);
    }
    //Shows all the stats 
    public void HideStats()
    {
        // Set the alpha channel of the stats to full color
        scoreTxt.color = new Color(255, 255, 255, 255);
        highScore.color = new Color(255, 255, 255, 255);
        bowls.color = new Color(255, 255, 255, 255);
        highBowls.color = new Color(255, 255, 255, 255);
        totalBowls.color = new Color(255, 255, 255, 255);
        totalPoints.color = new Color(255, 255, 255, 255);
        totalXpToSpend.color = new Color(255, 255, 255, 255);
    }

    //Adds score and starts the erase function
    public void AddScore(int bowlBonus)
    {

        if (gotPickUp)
        {
            // With a pickup, bounces plus cup bonus are multiplied. For example, 3 bounces,
            // bowlBonus 2 and multiplier 2 give 10 points.
            score = score + (scoreToAdd + bowlBonus) * scoreToMultiply;
            int passValue = (scoreToAdd + bowlBonus) * scoreToMultiply;

            // Spawns the Bonus FB with values
            mySoup.SpawnBonusFeedback(passValue);

            // Show bonus added to score feedback            
            fbTxt.text = ((scoreToAdd + bowlBonus) * scoreToMultiply).ToString() + " points";

            // Starts the timer in Update that empties fbTxt after eraseTime.
            eraseStart = true;
            // Zeroing here means a bonus is paid at most once per landing.
            ResetBonus();
        }
        else
        {
            // Without a pickup the sum is added once. For example, 3 bounces plus bowlBonus 2 give
            // 5.
            score = score + scoreToAdd + bowlBonus;
            int passValue = scoreToAdd + bowlBonus;

            // Spawns the Bonus FB with values
            mySoup.SpawnBonusFeedback(passValue);

            // Show bonus added to score feedback
            fbTxt.text = (scoreToAdd + bowlBonus).ToString() + " points";
            eraseStart = true;
            ResetBonus();
        }

    }

    // Resets the bonus on a miss during the level.
    public void ResetBonus()
    {
        // Clears both this count and the wall's running bounce count. The wall rebuilds scoreToAdd
        // from bonusToAdd on its next hit, so both must be zeroed together.
        scoreToAdd = 0;
        scoreToMultiply = 2;
        myWall.bonusToAdd = 0;
        gotPickUp = false;
    }

    // Clears feedback and score text. Used to clean after drop respawns and lives count has depleted.
    public void ClearFBText()
    {
        // Set the score and bonus text to empty string
        fbTxt.text = string.Empty;
        fbTxtShadow.text = string.Empty;
    }

    // Used only at the end of a game. Shows the ScoreBoard UI, sends info to it, and updates the playerPrefs info from the level.
    public void ScoreBoard()
    {
        //Get rid of trace UI obj in gameScene. 
        trace.SetActive(false);

        // Show the ScoreBoard Menu
        scoreBoard.SetActive(true);

        // Bring musicManager in here and play sfx.
        sfx.GameOverSFX();

        // Check to see if a highscore was met. If so show a feedback.
        if (highScoreBeaten)
        {
            // highScoreBeaten is set in Update on the first frame score passes the stored high
            // score.
            hscoreSb.text = "NEW HIGHSCORE!";
        }
        else
            hscoreSb.text = string.Empty;

        // Show the points earned on the ScoreBoard UI
        scoreSb.text = string.Empty + score;

        // Used in upgrade manager to determine if a stat can be upgraded.
        scoreBoardOn = true;

        // Power up system below
        if (!maxLvlAll)
        {
            // Experience is score minus cups landed. For example, score 40 with 6 cups gives 34.
            int xpEarned = score - bowlCounter;
            xpToSpend = xpToSpend + xpEarned;

            // Show the exprience earned and add to globalxp total to spend
            xpSbText.text = "XP earned: " + xpEarned.ToString();
            // Stored so that Awake loads it next run.
            PlayerPrefs.SetInt("TotalXpToSpend", xpToSpend);
        }
        else
        {
            xpSbText.text = "MAX Level Reached";
        }

        // Report the score to the leaderboard
        GameServices.ReportScore(score, EM_GameServicesConstants.Leaderboard_BestScore);

    }

    // Spawns the honey
    public void SpawnPlayer()
    {
        // The chosen prefab is read on every spawn, so a character change applies from the next
        // drop.
        honeyDrop = playerPrefabs[PlayerPrefs.GetInt("PlayerIndex")];
        //Create the HoneyDrop
        Debug.Log("Respawning trigger Player");
        // Spawns at the hook's current pose. mirovia_tea moves the hook to its reference point
        // before calling this.
        honeyDrop = Instantiate(honeyDrop, myHook.transform.position, myHook.transform.rotation);
        honeyDrop.GetComponent<SpringJoint2D>().connectedBody = myHook.myRB;
        // Set this here so that only one player can be spawned per build. Or at least deactivates the point counter
        playerDead = false;
    }

}
