using UnityEngine;

/// <summary>
/// Leaves the camera where it is on the title screen; during a run it follows the floor up and
/// down, keeping the offset it had from it when the run began.
/// </summary>
public class mirovia_cameraController : MonoBehaviour
{
    public bool titleScreenOn = true;
    mirovia_floor myFloor;
    float offsetY;

    void Update()
    {
        if (titleScreenOn)
        {
            return;
        }

        // The floor sits in the level, which is only active once a run starts.
        if (myFloor == null)
        {
            myFloor = FindObjectOfType<mirovia_floor>();
            offsetY = transform.position.y - myFloor.transform.position.y;
        }
        transform.position = new Vector3(transform.position.x, myFloor.transform.position.y + offsetY, transform.position.z);
    }
}
