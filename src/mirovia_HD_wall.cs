using UnityEngine;

/// <summary>
/// Side wall that follows the drop's height and counts its bounces into the game manager's bonus.
/// </summary>
public class mirovia_HD_wall : MonoBehaviour
{

    AudioManager sfx;

    // Bonus transfer to player point source.
    mirovia_dropcontroller myHoney;
    mirovia_HD_GameManager myStats;

    public int bonusToAdd;

    public GameObject myFx;

    private void Awake()
    {
        myHoney = FindObjectOfType<mirovia_dropcontroller>();
        sfx = FindObjectOfType<AudioManager>();
        myStats = FindObjectOfType<mirovia_HD_GameManager>();

        if (myHoney == null)
            Debug.Log("No honey found for the wall");
    }
    // Update is called once per frame
    void Update()
    {

        // If the game is not over constantly check if the honey exists and if so the wall follows its y position
        if (!myStats.scoreBoardOn)
        {
            // Searched again while missing, because the drop is destroyed on landing and replaced.
            if (myHoney == null)
            {
                myHoney = FindObjectOfType<mirovia_dropcontroller>();
                Debug.Log("No honey found for the wall");
            }
            // Only y follows the drop. x and z keep the wall's own values.
            if (myHoney != null)
                transform.position = new Vector3(transform.position.x, myHoney.transform.position.y, transform.position.z);
        }
    }
    // Keep track of bounce
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // If the honeyDrop collides with wall play sound and store collision number in bonus to add
        if (collision.gameObject.tag == "Honey")
        {
            // Each hit adds one point. The count builds until ResetBonus zeroes it and is copied
            // straight into scoreToAdd.
            print("+1 Bounce");
            sfx.WallSFX();
            Instantiate(myFx, myHoney.transform.position, transform.rotation);
            

            //This manages the points from the scored bounces
            // Adds a point every bounce and places it into the bonusToAdd variable
            bonusToAdd = bonusToAdd + 1;

            //This is used to show the score added and reset the numbers to 0 in the corresponding script
            myHoney.bounceCounter = bonusToAdd;

           // score starts with the bonusToAdd.
            myStats.scoreToAdd = bonusToAdd;

            //Shows feedback with info about points added after each bounce.
            myStats.fbTxt.text = "+ " + bonusToAdd;
        }
    }
}
