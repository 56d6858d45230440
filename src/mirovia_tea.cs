using UnityEngine;

/// <summary>
/// Landing zone of a cup. It scores the landing, raises the spawner, spawns the next cup and drop,
/// and destroys its cup after a delay.
/// </summary>
public class mirovia_tea : MonoBehaviour
{

    CupMovement myCupMovement;
    public GameObject myCup;
    public GameObject hookRef;
    public GameObject landingFX;
    public GameObject landingFX1;
    public GameObject honeyDrop;

    Animator anim;

    // Particle effects on destroy
    public GameObject mySmoke;

    mirovia_hookController myHook;
    mirovia_dropcontroller theHoney;

    mirovia_HD_GameManager myStats;
    mirovia_cupSpawner mySpawner;

    mirovia_floor myFloor;

    public BoxCollider2D myCollider;

    public bool startDestruction;

    // Used to destroy cup after lerp is done
    public float destroyTimer = 10f;

    // Distance from the tea to the newly spawned cup
    public float aditionalDist = 0.7f;

    // Bonus for the cup. Gets sent to the score or total score.
    public int bonus;

    public bool isSweeten;

    AudioManager sfx;


    public FollowHookRef fbPos;

    public GameObject bonusTier1;
    public GameObject bonusTier2;
    public GameObject bonusTier3;
    public GameObject bonusTier4;
    public GameObject bonusTier5;
    public GameObject bonusTier6;
    public GameObject bonusTier7;

    private void Awake()
    {


        myHook = FindObjectOfType<mirovia_hookController>();
        theHoney = FindObjectOfType<mirovia_dropcontroller>();
        myStats = FindObjectOfType<mirovia_HD_GameManager>();
        mySpawner = FindObjectOfType<mirovia_cupSpawner>();
        myCupMovement = myCup.GetComponent<CupMovement>();
        sfx = FindObjectOfType<AudioManager>();
        fbPos = FindObjectOfType<FollowHookRef>();

        myFloor = FindObjectOfType<mirovia_floor>();

        myCollider = GetComponent<BoxCollider2D>();


        // The animator comes from myCup, so myCup must be assigned before Awake runs.
        anim = myCup.GetComponent<Animator>();

    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("Cup Spawned");

        startDestruction = false;

        mySmoke.SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {
        // Code runs if the destruction is true after the lerp is finished
        if (startDestruction == true)
        {
            // Counts down only after GettingSweeten sets startDestruction. When destroyTimer
            // reaches 0, the cup object is destroyed.
            destroyTimer = destroyTimer - Time.deltaTime;

            // Destroy the Cup after a timer
            if (destroyTimer <= 0)
            {
                Debug.Log("Cup Destroyed");
                Destroy(myCup);
            }
        }

        // Find the honey again if it is gone.
        if (theHoney == null)
        {
            // Needed because the drop is destroyed on every landing. The trigger check below reads
            // isImune from it.
            theHoney = FindObjectOfType<mirovia_dropcontroller>();
        }

    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        // A landing counts only for an object tagged "Honey" while the drop is not immune.
        // theHoney must already be set for this check.
        if (other.gameObject.tag == "Honey" && !theHoney.isImune)
        {
            // What happens when the player lands on the drop zone

            print("NICE LANDING!");
            Debug.Log("Tea Collided with Player");

            // Stops the cup movement
            myCupMovement.isMoving = false;

            // Turn Ontrigger off on collision to stop a overlap
            gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
            Debug.Log("Drop collider off");

            // Play sound
            sfx.RamenSFX();           

            //Add 1 point to the counter. 
            myStats.bowlCounter++;

            //Adds the bonuses if any to the score        
            // Gets info about the bowl's given bonus, stores info into the script, 

            mirovia_HD_cup pointAdd = myCup.GetComponent<mirovia_HD_cup>();
            // Cup points come from the landed cup.
            int normBowl = pointAdd.pointToAdd;

            // The bonus from the drop.
            int bonusAdd = other.gameObject.GetComponent<mirovia_dropcontroller>().bonus;

            // scoreToAdd from bounces is added on top inside AddScore. For example, cup 1, drop 0
            // and 2 bounces give 3.
            myStats.AddScore(normBowl + bonusAdd);

            // Making a new spawn area above this cup: its y plus half the spawner's height plus an additional distance.
            float offset = transform.position.y + mySpawner.size.y / 2 + aditionalDist;
            // For example, cup at y 4, spawner size.y 3 and aditionalDist 0.7 give a center y of 4
            // + 1.5 + 0.7 = 6.2.
            mySpawner.center = new Vector3(mySpawner.transform.position.x, offset, mySpawner.transform.position.z);

            Debug.Log("Spawner Up");

            // Destroy the Player on sweetSpot! Good job!
            Destroy(other.gameObject);
            Debug.Log("Destroy Drop");

            
            // The animation happens here. 
            anim.SetBool("isOn", true);

            // Particles 
            // again 2 different types. When landed on a stationary : 1 When it moves : 2
            if (myCupMovement.moveSpd == 0)
            {
                // A speed of exactly 0 uses landingFX. Any other speed, negative included, uses
                // landingFX1.
                Instantiate(landingFX, hookRef.transform.position, hookRef.transform.rotation);
            }
            else
            {
                Instantiate(landingFX1, hookRef.transform.position, hookRef.transform.rotation);
            }

            //Preps for launch
            // Turn Both Colliders off
            // Spawn the new cup and a new player
            CollidersOff();
            // Colliders go off before GettingSweeten spawns the next drop.
            GettingSweeten(); 

        }

    }

    public void CollidersOff()
    {
        // Used when the honey starts to fly, both colliders are turned off
        Debug.Log("Cup and Tea colliders off");
        myCup.GetComponent<PolygonCollider2D>().enabled = false;
        myCollider.enabled = false;
        print("CUP COLLIDER OFF!");

    }

    public void CollidersOn()
    {
        //Used after a ramen is eaten and the cup is ready to send the new honey.

        Debug.Log("Cup and Tea colliders on");
        myCup.GetComponent<PolygonCollider2D>().enabled = true;
        myCollider.enabled = true;
        print("CUP COLLIDER ON!");
    }

    //Prepares the hook for a respawn, Changes the lvl and switches the spawner
    public void GettingSweeten()
    {
        // The hook moves to hookRef before SpawnPlayer, which spawns at the hook's position.
        print("Preparing to Launch!");

        // Make the respawn the same spot in hook that was on start.
        myHook.transform.position = hookRef.transform.position;
        
        // Floor moves up for better view in game. This is what makes the camera move up and down in sync with the game.
        myFloor.FloorMovingUp();

        // Spawns the next cup. Reads the gameLevel from playerPrefs.
        mySpawner.spawnCup(PlayerPrefs.GetInt("GameLevel"));

        // Spawns the player.
        myStats.SpawnPlayer();

        // Smoke leaving the cup
        mySmoke.SetActive(false);

        // Animation of cup fading to white.
        anim.SetBool("isFade", true);

        // Triggers the self destruction of the bowl.
        startDestruction = true;

    }

    // Spawns the bonusFeedback
    // Each type of bonus spawns its own feedback
    public void SpawnBonusFeedback(int bonusTier)
    {
        // Picks a prefab by the value from AddScore: 2 is tier1, 3 tier2, 4 tier3, 5–6 tier4, 7–8
        // tier5, 9–10 tier6, 11 and up tier7. 1 or less spawns nothing.
        Debug.Log("Bonus FB Spawn Called");
        // Used for positioning of the bonus feedback
        if (fbPos == null)
        {
            // Looked up again if missing, since every spawn below reads its position.
            fbPos = FindObjectOfType<FollowHookRef>();
            Debug.Log("Hook Found");
        }

        // tier1;
        if (bonusTier == 2)
        {
            Instantiate(bonusTier1, fbPos.transform.position, fbPos.transform.rotation);  
        }
        // tier2;
        else if (bonusTier == 3)
        {
            Instantiate(bonusTier2, fbPos.transform.position, fbPos.transform.rotation);
        }
        // tier3;
        else if (bonusTier == 4)
        {
            Instantiate(bonusTier3, fbPos.transform.position, fbPos.transform.rotation);
        }
        // tier4;
        else if (bonusTier == 5 || bonusTier == 6)
        {
            Instantiate(bonusTier4, fbPos.transform.position, fbPos.transform.rotation);
        }
        // tier5;
        else if (bonusTier == 7 || bonusTier == 8)
        {
            Instantiate(bonusTier5, fbPos.transform.position, fbPos.transform.rotation);
        }
        // tier6; 
        else if (bonusTier == 9 || bonusTier == 10)
        {
            Instantiate(bonusTier6, fbPos.transform.position, fbPos.transform.rotation);
        }
        // tier7;
        else if (bonusTier >= 11)
        {
            Instantiate(bonusTier7, fbPos.transform.position, fbPos.transform.rotation);
        }
    }
}
