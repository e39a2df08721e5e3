/*
 * The first ball to enter this trigger destroys Object, then this component removes itself so it
 * fires only once.
 */
using UnityEngine;

public class EnterDestroy : MonoBehaviour
{
    public GameObject Object;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Ball")
        {
            Destroy(Object);
            Destroy(gameObject.GetComponent<EnterDestroy>());
        }
    }
}
