/*
 * Slides a coin leftward at 1.25 units per second, starting from a random height in [-2.4, 2.4]. A
 * "Ball" hit gives TOPArm_1 a point of score and a shooting point, resets its GameOverTime to 4,
 * spawns Explosion and destroys both objects. After 11 seconds, or when Trigger_1 sends
 * TOPCoinDead, the coin drops its collider, takes one point of Score and fades until TOPCoin is
 * destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TOPCoin_1 : MonoBehaviour
{
    public GameObject Explosion;
    public TOPArm_1 TOPArm_1;
    public GameObject TOPCoin;
    bool Boom;
    public SpriteRenderer _SpriteRenderer;
    public float Transparency;

    private bool _TOPCoinDead;

    void Start()
    {
        StartCoroutine(GoEnable());
        TOPCoin.transform.position = new Vector3(TOPCoin.transform.position.x, Random.Range(-2.4f, 2.4f), TOPCoin.transform.position.z);


        _SpriteRenderer = GetComponent<SpriteRenderer>();
        Color TransparencyColor = _SpriteRenderer.color;
        // Fading starts from the sprite's own alpha, so alpha 1 reaches zero after about 34 frames
        // at 0.03 per frame.
        Transparency = TransparencyColor.a;

    }

    IEnumerator GoEnable()
    {
        yield return new WaitForSeconds(11f);
        Boom = true;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Ball")
        {
            TOPArm_1.GameOverTime = 4;
            TOPArm_1.Score++;
            TOPArm_1.ShootingPoints++;
            Instantiate(Explosion, transform.position, transform.rotation);
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }

    void Update()
    {
        TOPCoin.transform.position -= transform.right * 1.25f * Time.deltaTime;

        if (Boom)
        {
            TOPCoinDead();
            // Removing the collider stops a fading coin from still being hit for credit.
            Destroy(GetComponent<CircleCollider2D>());
            Transparency -= 0.03f;
        }
        Color TransparencyColor = _SpriteRenderer.color;
        TransparencyColor.a = Transparency;
        _SpriteRenderer.color = TransparencyColor;
        if (Transparency <= 0)
        {
            Destroy(TOPCoin);
        }
    }

    void TOPCoinDead()
    {
        // _TOPCoinDead makes the penalty apply once, even though TOPCoinDead runs on every fading
        // frame. Score is never pushed below 0 and is not touched after game over.
        if (TOPArm_1.Score > 0 && _TOPCoinDead == false && TOPArm_1.GameOver == false && _TOPCoinDead == false)
        {
            TOPArm_1.Score--;
            _TOPCoinDead = true;
        }
        Boom = true;
    }
}
