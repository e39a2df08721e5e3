/*
 * On Start, reparents this object under Lok_Spawn_Balls, keeping its world position.
 */
using UnityEngine;

public class BallsPlusUnu : MonoBehaviour
{
    public GameObject Lok_Spawn_Balls;

    void Start()
    {
        transform.parent = Lok_Spawn_Balls.transform;
    }
}
