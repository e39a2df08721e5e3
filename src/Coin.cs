/*
 * When a ball enters, sets Shoot's DeadSeconds back to 3, adds one to the Slot's CurrentCoins,
 * plays the pickup sound and destroys the coin.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public GameObject Slot;
    public AudioSource Audio;
    public Shoot Shoot;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Ball")
        {
            Shoot.DeadSeconds = 3;
            Slot.GetComponent<Slot>().CurrentCoins++;
            Audio.Play();
            Destroy(gameObject);
        }
    }
}
