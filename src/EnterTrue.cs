/*
 * The first ball to enter this trigger activates Object and destroys this trigger's own object.
 */
using UnityEngine;

public class EnterTrue : MonoBehaviour
{
    public GameObject Object;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Ball")
        {
            Object.SetActive(true);
            Destroy(gameObject);
        }
    }
}
