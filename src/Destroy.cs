/*
 * Destroys this object DestroyTime seconds after it starts.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    public float DestroyTime;

    void Start()
    {
        Destroy(gameObject, DestroyTime);
    }
}
