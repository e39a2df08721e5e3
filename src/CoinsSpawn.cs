/*
 * Spawns a copy of Obstacle_ at this object's position every 3 seconds from Start onward. Each
 * coroutine run spawns one copy and then starts the next run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinsSpawn : MonoBehaviour
{
    public GameObject Obstacle_;

    private void Start()
    {
        StartCoroutine(GoSpawnObstacle_());
    }

    IEnumerator GoSpawnObstacle_()
    {
        Instantiate(Obstacle_, transform.position, transform.rotation);
        yield return new WaitForSeconds(3f);
        StartCoroutine(GoSpawnObstacle_());
    }
}
