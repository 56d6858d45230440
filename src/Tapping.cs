using UnityEngine;

/// <summary>
/// The tap-for-force upgrade: while a drop travels, a tap pushes it toward the tap point, up to
/// maxTaps times a flight. ButtonManager and ButtonManagerGame disable it in the tutorial.
/// </summary>
public class Tapping : MonoBehaviour
{
    // Set by the drop while it travels.
    public bool canCapture;
    // Taps used this flight; the drop resets it at each release.
    public int swipeCounter;
    public float tapForce = 3f;
    public int maxTaps = 2;

    AudioManager sfx;

    void Awake()
    {
        sfx = FindObjectOfType<AudioManager>();
    }

    void Update()
    {
        if (canCapture && swipeCounter < maxTaps && Input.GetMouseButtonDown(0))
        {
            mirovia_dropcontroller drop = FindObjectOfType<mirovia_dropcontroller>();
            // canCapture can still be set for a drop that has just landed.
            if (drop != null && drop.isTraveling)
            {
                Vector2 tapPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                drop.rb.velocity += (tapPosition - drop.rb.position).normalized * tapForce;
                sfx.SwipeSFX();
                swipeCounter++;
            }
        }
    }
}
