/*
 * When a ball collides with this object, its Rigidbody2D is switched to Dynamic 0.3 seconds later,
 * so it then reacts to physics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AddRigidBody1 : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Ball")
        {
            StartCoroutine(GoEnable());
        }
    }

    private IEnumerator GoEnable()
    {
        yield return new WaitForSeconds(.3f);
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
}
