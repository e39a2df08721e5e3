/*
 * Works like Butt in reverse. The first ball to hit it activates Palka, starts the Animator, shows
 * the green sprite and plays a sound. Palka then fades in from alpha 0 by 0.015 per frame. Once
 * the counter reaches 1, after 67 frames, Palka's BoxCollider2D is enabled and this component
 * removes itself.
 */
using UnityEngine;

public class ButtColl : MonoBehaviour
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
        Transparency = 0;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Ball" && Enable == false)
        {
            _Palka.SetActive(true);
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
            Transparency += 0.015f;

            if (Transparency >= 1)
            {
                _Palka.GetComponent<BoxCollider2D>().enabled = (true);
                Destroy(gameObject.GetComponent<ButtColl>());
            }
        }
    }
}
