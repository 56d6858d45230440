using UnityEngine;

/// <summary>
/// Anchor for the drop. SpawnPlayer reads myRB for the drop's SpringJoint2D.
/// </summary>
public class mirovia_hookController : MonoBehaviour
{
    public Rigidbody2D myRB;

    // Use this for initialization
    void Start()
    {
        // Set in Start, so it is null until Start has run.
        myRB = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
