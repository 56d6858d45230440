using UnityEngine;

public class SmokeController : MonoBehaviour
{
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any Inspector-assigned Animator; null if this object has none.
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
