/*
 * Each frame moves this ball toward Path at Shoot's Speed and destroys it once it reaches y -7 or
 * lower.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public Transform Path;
    public Shoot Shoot;
    void Update()
    {
        if (transform.position.y <= -7)
        {
            Destroy(gameObject);
        }

        transform.position = Vector3.MoveTowards(transform.position, Path.position, Shoot.Speed * Time.deltaTime);
    }
}
