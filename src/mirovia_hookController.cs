using UnityEngine;

/// <summary>
/// Anchor for the drop. SpawnPlayer reads myRB for the drop's SpringJoint2D.
/// </summary>
public class mirovia_hookController : MonoBehaviour
{
    public Rigidbody2D myRB;

    // Use this for initialization
    void Awake()
    {
        // Set in Awake, so a drop spawned in the frame the level turns on is joined to the hook.
        myRB = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
