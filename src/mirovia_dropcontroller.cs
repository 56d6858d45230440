/*
 * Runs one player drop, which fades in and is dragged around a hook within a limited radius.
 * Releasing it far enough launches it through a spring joint. While travelling, bowl hits add
 * bounce bonus through the wall and game manager. A trigger tagged Table either costs a life or
 * respawns the player for free, and a Pickup sets the manager's pickup flag. Resting on the soup
 * for more than 1.5 seconds removes the drop and spawns a new one.
 */
using UnityEngine;
using System.Collections;


public class mirovia_dropcontroller : MonoBehaviour
{
    /// <summary>
    /// isPressed is true while dragging; isTraveling becomes true on a launching release.
    /// </summary>
    public bool isPressed;
    public bool isTraveling;
    public bool visible;
    /// <summary>
    /// Fade-in alpha grows by deltaTime each frame, so it reaches full opacity after about one
    /// second.
    /// </summary>
    float alpha;

    public Rigidbody2D rb;
    /// <summary>
    /// The hook's body is the anchor that limits drag distance.
    /// </summary>
    Rigidbody2D hookRb;

    TrailRenderer myTrail;
    SpriteRenderer mySprite;
    CircleCollider2D myCollider;
    BoxCollider2D myCollider1;
    PolygonCollider2D myCollider2;

    Animator anim;

    AudioManager sfx;
    public Tapping tap;

    mirovia_HD_GameManager myStats;
    mirovia_tea mySoup;
    mirovia_cupSpawner mySpawner;

    /// <summary>
    /// Mirrors the wall's bonusToAdd and picks the bounce effect and trail width.
    /// </summary>
    public int bounceCounter;

    public GameObject bounce1;
    public GameObject bounce2;
    public GameObject bounce3;

    public GameObject leftFX;
    public GameObject rightFX;

    public float releaseTime = 0.15f;
    public float maxDragDistance = 2f;
    public float minDragDistance = 0.2f;

    mirovia_HD_wall myWall;

    public int bonus;

    float touchingSoupTimer;

    /// <summary>
    /// True from drag start until Release finishes; bowl bounces and the soup timer are ignored
    /// while it is set.
    /// </summary>
    public bool isImune;
    

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        hookRb = FindObjectOfType<mirovia_hookController>().GetComponent<Rigidbody2D>();
        if (hookRb == null)
        {
            Debug.Log("No hook found!");
        }

        myTrail = GetComponent<TrailRenderer>();

        anim = GetComponent<Animator>();

        mySprite = GetComponent<SpriteRenderer>();

        // Zero alpha makes the drop start invisible before the fade-in.
        mySprite.color = new Color(255, 255, 255, 0);
        visible = false;

        sfx = FindObjectOfType<AudioManager>();

        tap = FindObjectOfType<Tapping>();

        myCollider = GetComponent<CircleCollider2D>();
        myStats = FindObjectOfType<mirovia_HD_GameManager>();
        mySoup = FindObjectOfType<mirovia_tea>();

        isTraveling = false;

        rightFX.SetActive(false);
        leftFX.SetActive(false);

        myWall = FindObjectOfType<mirovia_HD_wall>();
        mySpawner = FindObjectOfType<mirovia_cupSpawner>();
    }

    void Start()
    {
        Debug.Log("New Drop Born!");
        isImune = false;
        // Player index 1 adds a box collider and index 2 a polygon collider, toggled together with
        // the circle; other indices use only the circle.
        if(PlayerPrefs.GetInt("PlayerIndex") == 1)
        {
            myCollider1 = GetComponent<BoxCollider2D>();
        }
        if (PlayerPrefs.GetInt("PlayerIndex") == 2)
        {
            myCollider2 = GetComponent<PolygonCollider2D>();
        }
    }

    void Update()
    {
        if(mySoup == null)
        {
            mySoup = FindObjectOfType<mirovia_tea>();
        }

        // visible is set on the frame after alpha reaches 1, so alpha can end slightly above 1.
        if (visible == false)
        {
            if(alpha >= 1)
            {
                visible = true;
            }
            alpha += Time.deltaTime;
            mySprite.color = new Color(255, 255, 255, alpha);
        }

        // Counts 1, 2 and 3 or more each show one bounce object and widen the trail step by step;
        // 0 hides them all and uses a 0.05 trail.
        if (bounceCounter > 0)
        {
            if (bounceCounter == 1)
            {
                bounce1.SetActive(true);
                bounce2.SetActive(false);
                bounce3.SetActive(false);
                myTrail.startWidth = 0.08f;
                myTrail.endWidth = 0.05f;
            }

            if(bounceCounter == 2)
            {
                bounce1.SetActive(false);
                bounce2.SetActive(true);
                bounce3.SetActive(false);
                myTrail.startWidth = 0.11f;
                myTrail.endWidth = 0.08f;
            }

            if(bounceCounter >= 3)
            {
                bounce1.SetActive(false);
                bounce2.SetActive(false);
                bounce3.SetActive(true);
                myTrail.startWidth = 0.14f;
                myTrail.endWidth = 0.11f;
            }
            
        }
        else
        {
            bounce1.SetActive(false);
            bounce2.SetActive(false);
            bounce3.SetActive(false);
            myTrail.startWidth = 0.05f;
            myTrail.endWidth = 0.05f;
        }
        
        


        // A travelling drop has its trail on, allows Tapping capture and uses a 0.1 radius; a
        // resting drop uses 0.25.
        if (isTraveling)
        {
            myTrail.enabled = true;
            anim.SetBool("isTravelling", true);
            tap.canCapture = true;
            myCollider.radius = 0.1f;
        }
        else if (!isTraveling)
        {
            myTrail.enabled = false;
            anim.SetBool("isTravelling", false);
            tap.canCapture = false;
            myCollider.radius = 0.25f;
        }

        if(isPressed == true)
        {
            // Drag clamp example: hook at (0,0) and mouse at (3,4) is distance 5, above 2, so the
            // drop is placed at (1.2,1.6).
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if(Vector3.Distance(mousePosition, hookRb.position) > maxDragDistance)
            {
                rb.position = hookRb.position + (mousePosition - hookRb.position).normalized * maxDragDistance;
            }
            else
            {
                rb.position = mousePosition;
            }
        }
    }

    void OnMouseDown()
    {
        // A drop already in flight cannot be grabbed again. Kinematic mode stops physics from
        // fighting the direct position writes, and trigger colliders let it pass through objects
        // while dragged.
        if(isTraveling == false)
        {
            Debug.Log("Start Drag");
            isPressed = true;
            rb.isKinematic = true;
            isImune = true;
            myCollider.isTrigger = true;

            if (PlayerPrefs.GetInt("PlayerIndex") == 1)
            {
                myCollider1.isTrigger = true;
            }
            if (PlayerPrefs.GetInt("PlayerIndex") == 2)
            {
                myCollider2.isTrigger = true;
            }
        }
    }

    void OnMouseUp()
    {
        Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // A release within 0.2 units of the hook only drops the hold, without launching.
        if (Vector3.Distance(mousePosition, hookRb.position) < minDragDistance)
        {
            isPressed = false;
            rb.isKinematic = false;

            return;
        }

        Debug.Log("Start Traveling");
        isPressed = false;
        rb.isKinematic = false;
        isTraveling = true;

        StartCoroutine(Release());
    }

    /// <summary>
    /// The spring joint stays on for releaseTime after the body turns dynamic, so the spring pulls
    /// it toward the hook first; disabling the joint then lets it fly free.
    /// </summary>
    IEnumerator Release()
    {
        Debug.Log("Release Called");
        yield return new WaitForSeconds(releaseTime);

        GetComponent<SpringJoint2D>().enabled = false;
        isImune = false;
        myCollider.isTrigger = false;
        
        if (PlayerPrefs.GetInt("PlayerIndex") == 1)
        {
            myCollider1.isTrigger = false;
        }
        if (PlayerPrefs.GetInt("PlayerIndex") == 2)
        {
            myCollider2.isTrigger = false;
        }
        rb.freezeRotation = false;
        // Clears the Tapping swipe count for this flight.
        tap.swipeCounter = 0;
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        // With a nonzero score, a miss costs a life: lives 0 becomes -1, which shows the
        // scoreboard, while 1 becomes 0 and respawns. With score 0, the player respawns and no
        // life is lost. Unity defers Destroy to the end of the frame, so the calls after it still
        // run.
        if (other.gameObject.tag == "Table")
        {
            if (myStats.score != 0)
	        {
                print("You Missed!");
                myStats.lives--;
                myStats.playerDead = true;

                Destroy(gameObject);

                myStats.ResetBonus();

                if (myStats.lives >= 0)
                {
                    Debug.Log("Life Lost");
                    myStats.SpawnPlayer();
                }
                else if (myStats.lives < 0)
                {
                    Debug.Log("You Lose");
                    myStats.ScoreBoard();
                }
            }
            else
            {
                Destroy(gameObject);
                myStats.ResetBonus();
                myStats.ClearFBText();
                myStats.SpawnPlayer();
            }
	    
        }
        else if (other.gameObject.tag == "Pickup")
        {
            // A pickup doubles the next landing's points.
            sfx.PickUpSFX();
            Destroy(other.gameObject);
            myStats.gotPickUp = true;
        }
    }

    public void OnCollisionEnter2D(Collision2D other)
    {
        // Each non-immune bowl hit raises the wall's bonus and copies it to the bounce count and
        // the score to add; two hits show "+ 2".
        if(other.gameObject.tag == "Bowl")
        {   
            if(!isImune)
            {   
                print("+1 Bounce");
                sfx.WallSFX();   
                Instantiate(myWall.myFx, transform.position, transform.rotation);
                myWall.bonusToAdd++;
                bounceCounter = myWall.bonusToAdd;
                myStats.scoreToAdd = myWall.bonusToAdd;
                myStats.fbTxt.text = "+ " + myWall.bonusToAdd;
            }

        }
    }

    /// <summary>
    /// The timer only grows during non-immune soup contact and is not cleared when contact ends, so
    /// separate touches add up toward the 1.5 second limit.
    /// </summary>
    public void OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.tag == "Soup")
        {
            if(!isImune)
            {
                if (touchingSoupTimer > 1.5f)
                {
                    myStats.ResetBonus();
                    myStats.SpawnPlayer();
                    Destroy(gameObject);
                    touchingSoupTimer = 0;
                }
                touchingSoupTimer += Time.deltaTime;
            }
        }
    }


}
