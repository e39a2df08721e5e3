/*
 * Spawns Obstacle at this transform once on each enable, and from Start onward every Time seconds,
 * where Time is the field that hides UnityEngine.Time in this class.
 */
using UnityEngine;

public class TOP_Spawn : MonoBehaviour {

    public GameObject Obstacle;
    public float Time;

    void Start()
    {
        InvokeRepeating("Spawn", Time, Time);
    }

    void OnEnable()
    {
        Spawn();
    }

    void Spawn()
    {
        Instantiate(Obstacle, transform.position, transform.rotation);
    }
}
