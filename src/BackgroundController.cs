using UnityEngine;

/// <summary>
/// Scrolls the sky texture vertically with the camera height to fake a gradient that follows the
/// player upward.
/// </summary>
public class BackgroundController : MonoBehaviour
{
    public GameObject cam;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // offset sky material to simulate gradient scrolling
        var skyMaterial = GetComponent<MeshRenderer>().material;
        var skyOffset = skyMaterial.mainTextureOffset;
        // Dividing by 8 slows the scroll: a camera at y = 16 gives an offset of 2, which wraps if
        // the texture repeats.
        skyOffset.y = cam.transform.position.y / 8;
        skyMaterial.mainTextureOffset = skyOffset;
    }
}
