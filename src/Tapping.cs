using UnityEngine;

public class Tapping : MonoBehaviour
{
    public bool canCapture;
    public int swipeCounter;
}
