using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a cup back and forth along one axis, reversing when it touches a marker trigger.
/// </summary>
public class CupMovement : MonoBehaviour
{
    public float moveSpd = 2;
    public float timeToTurn = 3;
    public bool dirChange;
    public bool isMoving;
    public bool isVertical;

    /// <summary>
    /// Start is called on the frame when a script is enabled just before
    /// any of the Update methods is called the first time.
    /// </summary>
    void Start()
    {
        // Starts heading left or down, since false subtracts from the position.
        dirChange = false;
        isMoving = true;
    }

    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    void Update()
    {
        if (!isVertical)
        {
            if (isMoving)
            {
                if (dirChange)
                {
                    // Z is forced to 0 every frame, so any depth set on the cup is lost.
                    transform.position = new Vector3(transform.position.x + (moveSpd * Time.deltaTime), transform.position.y, 0);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x - (moveSpd * Time.deltaTime), transform.position.y, 0);
                }
            }
        }
        else // is vertical
        {
            if (isMoving)
            {
                if (dirChange)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y + (moveSpd * Time.deltaTime), 0);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y - (moveSpd * Time.deltaTime), 0);
                }
            }
        }
        
    }

    /// <summary>
    /// OnTriggerEnter2D is called when the Collider2D other enters the trigger.
    /// </summary>
    /// <param name="other">The other Collider2D involved in this collision.</param>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (!isVertical)
        {
            if (other.gameObject.tag == "CupMoveRef")
            {
                if (dirChange)
                {
                    dirChange = false;
                }
                else
                {
                    dirChange = true;
                }
            }
        }
        else
        {
            if (other.gameObject.tag == "CupVerMoveRef")
            {
                if (dirChange)
                {
                    dirChange = false;
                }
                else
                {
                    dirChange = true;
                }
                // Vertical cups reverse on the marker and then reverse again after timeToTurn
                // seconds, giving an elevator that travels past the marker and comes back.
                StartCoroutine(ChangeDirection());
            }
        }
    }

    /// <summary>
    /// change direction, wait for specified amount of time.
    /// </summary>
    IEnumerator ChangeDirection()
    {
        // Uses scaled time, so the wait freezes while the game is paused.
        yield return new WaitForSeconds(timeToTurn);

        if (dirChange)
        {
            dirChange = false;
        }
        else
        {
            dirChange = true;
        }
    }
}
