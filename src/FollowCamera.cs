using UnityEngine;

/// <summary>
/// Snaps this object to the first Camera found each frame, including its z.
/// </summary>
public class FollowCamera : MonoBehaviour
{
    Camera cam;
    // Start is called before the first frame update
    void Start()
    {
        cam = FindObjectOfType<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = cam.transform.position;
    }
}
