/*
 * Moves a ball toward Path at TOPArm_2's current Speed per second, and destroys it at y -7 or
 * lower.
 */
using UnityEngine;

public class TopBall_2 : MonoBehaviour
{
    public Transform Path;
    public TOPArm_2 TOPArm_2;

    void Update()
    {
        if (transform.position.y <= -7)
        {
            Destroy(gameObject);
        }
        transform.position = Vector3.MoveTowards(transform.position, Path.position, TOPArm_2.Speed * Time.deltaTime);
    }
}
