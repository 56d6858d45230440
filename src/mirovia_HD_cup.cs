/*
 * Holds a per-cup point value; its Start and Update do nothing.
 */
using UnityEngine;

public class mirovia_HD_cup : MonoBehaviour
{
    public int pointToAdd;
    
	void Start ()
    {
    
	}
	
	void Update ()
    {
    
	}
}
