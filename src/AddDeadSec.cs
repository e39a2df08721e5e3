/*
 * A ball entering this trigger sets Shoot's DeadSeconds back to 3.
 */
using UnityEngine;

public class AddDeadSec : MonoBehaviour
{
    public Shoot Shoot;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Ball")
        {
            Shoot.DeadSeconds = 3;
        }
    }
}
