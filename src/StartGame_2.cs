/*
 * The same start-on-release pattern for the TOPArm_2 mode: it sets timeScale to 1, enables
 * TOPArm_2, plays a click, sends StartGame to Coin, then destroys itself so it runs once.
 */
using UnityEngine;

public class StartGame_2 : MonoBehaviour
{
    public GameObject ARM;

    public AudioSource Click;

    public GameObject Coin;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonUp("Fire1"))
        {
            Time.timeScale = 1;
            ARM.GetComponent<TOPArm_2>().enabled = true;
            Click.Play();
            Coin.SendMessage("StartGame");
            Destroy(gameObject);
        }
    }
}
