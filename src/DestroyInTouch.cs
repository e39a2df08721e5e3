/*
 * Destroys this object on any frame in which Fire1 is held.
 */
using UnityEngine;

public class DestroyInTouch : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetButton("Fire1"))
        {
            Destroy(gameObject);
        }
    }
}
