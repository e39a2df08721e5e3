/*
 * A one-time switch. The first ball to hit it turns on its Animator, swaps in the green sprite and
 * plays its sound. After that the linked Palka sprite fades out by 0.015 alpha per frame, about 67
 * frames from full opacity. Palka is then deactivated and this component removes itself.
 */
using UnityEngine;

public class Butt : MonoBehaviour
{
    private AudioSource audioSource;

    private bool Enable;
    private float Transparency;
    public GameObject _Palka;
    private SpriteRenderer Palka;

    public Sprite ButtGreen;

    void Start()
    {
        Palka = _Palka.GetComponent<SpriteRenderer>();
        audioSource = gameObject.GetComponent<AudioSource>();
        Transparency = 1;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Ball" && Enable == false)
        {
            gameObject.GetComponent<Animator>().enabled = (true);
            gameObject.GetComponent<SpriteRenderer>().sprite = ButtGreen;
            Enable = true;
            audioSource.Play();
        }
    }

    private void Update()
    {
        if (Enable == true)
        {
            var tempColor = Palka.color;
            tempColor.a = Transparency;
            Palka.color = tempColor;
            Transparency -= 0.015f;

            if (Transparency <= 0)
            {
                _Palka.SetActive(false);
                Destroy(gameObject.GetComponent<Butt>());
            }
        }
    }
}
