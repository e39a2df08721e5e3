using UnityEngine;

public class AddRigidBody : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Ball")
        {
            // Gravity is set to normal strength once a ball hits.
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
    }
}
