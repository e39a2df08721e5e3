/*
 * Tells each object tagged TOPCoin that enters this trigger to run TOPCoinDead.
 */
using UnityEngine;

public class Trigger_1 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "TOPCoin")
        {
            other.SendMessage("TOPCoinDead");
        }
    }
}
