/*
 * Title overlay for the mode driven by TOPArm_1. At Start it picks one random camera. On the first
 * Fire1 release it sets timeScale to 1, enables TOPArm_1 and Spawn, plays a click and destroys
 * itself.
 */
using UnityEngine;

public class StartGame : MonoBehaviour
{

    public GameObject Spawn;

    public GameObject ARM;

    public AudioSource Click;

    public GameObject[] Camers;

    // Start is called before the first frame update
    void Start()
    {
        NewCamera();
    }

    void NewCamera()
    {
            // The integer Random.Range excludes its upper bound, so the index runs from 0 to
            // Length − 1. With an empty array, the loop body never runs.
            int RandomCamera = Random.Range(0, Camers.Length);
            foreach (GameObject cam in Camers)
            {
                // Only the chosen camera is left active; every other camera is deactivated.
                cam.SetActive(cam == Camers[RandomCamera]);
            }

    }

    

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonUp("Fire1"))
        {
            Time.timeScale = 1;
            ARM.GetComponent<TOPArm_1>().enabled = true;
            Spawn.SetActive(true);
            Click.Play();
            Destroy(gameObject);
        }
    }
}
