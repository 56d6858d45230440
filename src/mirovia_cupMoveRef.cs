/*
 * While the game manager's scoreboard is off, keeps this object level with the drop's height. It
 * looks up the drop again whenever none is held, because drops are destroyed on a miss.
 */
using UnityEngine;



public class mirovia_cupMoveRef : MonoBehaviour
{
    mirovia_dropcontroller myHoney;
    mirovia_HD_GameManager myStats;

    void Awake()
    {
        myHoney = FindObjectOfType<mirovia_dropcontroller>();
        myStats = FindObjectOfType<mirovia_HD_GameManager>();

        if(myHoney == null)
        {
            Debug.Log("No honey found for the wall");
        }
    }

	void Update ()
    {
        // Once the scoreboard is on, the object stays where it last was.
        if(myStats.scoreBoardOn == false)
        {
            if (myHoney == null)
            {
                myHoney = FindObjectOfType<mirovia_dropcontroller>();
                Debug.Log("No honey found for the cupRef");
            }

            // Only Y follows the drop; X and Z keep their placed values.
            if (myHoney != null)
                transform.position = new Vector3(transform.position.x, myHoney.transform.position.y, transform.position.z);
        }
    }
}
