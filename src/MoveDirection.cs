using UnityEngine;

public class MoveDirection : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Each spawned object starts at a random height between -2.4 and 2.4.
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, Random.Range(-2.4f, 2.4f), gameObject.transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        
            transform.position -= transform.up * 1.25f * Time.deltaTime;
    }
}
