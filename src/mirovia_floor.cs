/*
 * When FloorMovingUp is called, places this floor five units below the hook's height, looking up
 * the hook again if none is held.
 */
using UnityEngine;

public class mirovia_floor : MonoBehaviour
{
    mirovia_hookController myHook;

	void Start ()
    {
        myHook = FindObjectOfType<mirovia_hookController>();
    }
	
	void Update ()
    {
    }

    public void FloorMovingUp()
    {
        if (myHook == null)
        {
            myHook = FindObjectOfType<mirovia_hookController>();
        }

        transform.position = new Vector3(transform.position.x, myHook.transform.position.y - 5, transform.position.z);
    }
}
