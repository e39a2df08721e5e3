using UnityEngine;

public class Rotate : MonoBehaviour {

    public int Speed;

    // Update is called once per frame
    void Update()
    {
        // Speed is in degrees per second around z; negative turns the other way.
        transform.Rotate(0, 0, Speed * Time.deltaTime);
    }
}
