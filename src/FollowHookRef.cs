using UnityEngine;

public class FollowHookRef : MonoBehaviour
{
    HookRef myRef;
    // Start is called before the first frame update
    void Start()
    {
        myRef = FindObjectOfType<HookRef>();    
    }

    // Update is called once per frame
    void Update()
    {   
        // The HookRef can be destroyed and respawned, so it is searched for again whenever the
        // reference is lost.
        if (myRef == null)
        {
            myRef = FindObjectOfType<HookRef>();
        }
        if (myRef != null)
        {
            transform.position = myRef.transform.position;
        }
    }
}
