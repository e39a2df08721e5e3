/*
 * When a collider tagged Ball enters this trigger, the linked Rotate's Speed is set to 20.
 */
using UnityEngine;

public class StopRotate : MonoBehaviour
{
    public Rotate Rotate;
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Ball")
        {
            Rotate.Speed = 20;
        }
    }
}
