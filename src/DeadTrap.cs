/*
 * A one-shot trap. When a ball enters, it hides itself by removing its SpriteRenderer, tells Shoot
 * to run TrapDead, plays its sound and removes this script, so later balls pass through
 * unaffected.
 */
using UnityEngine;

public class DeadTrap : MonoBehaviour
{
    public Shoot Shoot;
    public AudioSource Audio;

    private void Start()
    {
        Audio = gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Ball")
        {
            Destroy(gameObject.GetComponent<SpriteRenderer>());
            Shoot.SendMessage("TrapDead");
            Audio.Play();
            Destroy(gameObject.GetComponent<DeadTrap>());
        }
    }
}
