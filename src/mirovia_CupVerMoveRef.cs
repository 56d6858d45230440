/*
 * Each frame, moves this object to the cup spawner's spawn-area center, which it looks up once at
 * start.
 */
using UnityEngine;

public class mirovia_CupVerMoveRef : MonoBehaviour
{
    mirovia_cupSpawner mySpawner;

    void Start ()
    {
        mySpawner = FindObjectOfType<mirovia_cupSpawner>();
	}

    void Update()
    {
        transform.position = mySpawner.center;
    }
}
