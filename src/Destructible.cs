/*
 * A breakable sprite that fades as balls hit it hard. Only hits with a relative speed above 5
 * count, and each removes 0.35 alpha. The third such hit takes alpha from 1 to -0.05, and the
 * object is destroyed on the next Update.
 */
using UnityEngine;

public class Destructible : MonoBehaviour
{
    private float Transparency;
    private SpriteRenderer Palka;

    void Start()
    {
        Palka = gameObject.GetComponent<SpriteRenderer>();
        Transparency = 1;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Ball")
        {
            float magnitude = other.relativeVelocity.magnitude;
            if (magnitude > 5f)
            {
                Transparency -= 0.35f;
            }
        }
    }

    private void Update()
    {
        var tempColor = Palka.color;
        tempColor.a = Transparency;
        Palka.color = tempColor;

        if (Transparency <= 0)
        {
            Destroy(gameObject);
        }


    }
}
