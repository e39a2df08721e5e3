using UnityEngine;

public class AddRigidBody : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Boll")
        {
            // Gravity is set to normal strength once an object tagged "Boll" hits.
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
    }
}
