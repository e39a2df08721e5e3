/*
 * Each frame, sets this object's rotation to zero or 180 degrees about Y from the names of
 * MainCamera-tagged objects.
 */
using UnityEngine;

public class RotateText : MonoBehaviour
{
    public GameObject[] Camers;

    // Start is called before the first frame update
    void Start()
    {

    }
    
    void Update()
    {
        Camers = GameObject.FindGameObjectsWithTag("MainCamera");
        // Every camera overwrites the rotation, so the last one in the array decides it.
        foreach (GameObject Camer in Camers)
        {
            if (Camer != null && Camer.name != "Main Camera (2)")
            {
                gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
            }

            if (Camer != null && Camer.name == "Main Camera (2)")
            {
                gameObject.transform.eulerAngles = new Vector3(0, 180, 0);
            }
        }
    }
}
