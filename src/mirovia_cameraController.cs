using UnityEngine;

public class mirovia_cameraController : MonoBehaviour
{
    public bool titleScreenOn = true;
}
