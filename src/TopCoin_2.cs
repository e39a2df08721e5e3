/*
 * A reusable target for the TOPArm_2 mode. When a "Ball" enters it, it plays its sound, adds a
 * point and a shooting point, resets GameOverTime to 4, and hides by disabling its sprite and
 * collider. Two seconds later GoCoinEnable shows it again and moves TopBaza to a random spot, with
 * y in [-2.4, 2.4] and x in the range -39.024 to -30.94. It also restores Aln_2 to full opacity,
 * destroys every ball and activates one random camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TopCoin_2 : MonoBehaviour
{
    public TOPArm_2 TOPArm_2;
    public AudioSource Coin;
    public GameObject TopBaza;
    public GameObject[] Ball_s;
    public GameObject[] Camers;
    public Aln_2 Aln_2;
    private void Start()
    {
        Coin = GetComponent<AudioSource>();
    }
    void StartGame()
    {
        Aln_2.Transparency = 1;
        TopBaza.transform.position = new Vector3(TopBaza.transform.position.x, Random.Range(-2.4f, 2.4f), TopBaza.transform.position.z);
        TopBaza.transform.position = new Vector3(Random.Range(-30.94f, -39.024f), TopBaza.transform.position.y, TopBaza.transform.position.z);
    }
    void NewCamera()
    {
        // The integer overload excludes the upper bound, so with 3 cameras the index is 0, 1 or 2.
        int _Camer = Random.Range(0, Camers.Length);
        foreach (GameObject Camer in Camers)
        {
            Camer.SetActive(Camer == Camers[_Camer]);
        }
    }
    IEnumerator GoCoinEnable()
    {
        yield return new WaitForSeconds(2f);
        // The ball list is taken after the delay, so balls fired during the two seconds are also
        // removed.
        Ball_s = GameObject.FindGameObjectsWithTag("Ball");
        GetComponent<SpriteRenderer>().enabled = true;
        GetComponent<CircleCollider2D>().enabled = true;

        StartGame();
        DestroyBall_s();
        NewCamera();
    }
    void DestroyBall_s()
    {
        foreach(GameObject Ball_ in Ball_s)
        {
            if(Ball_s != null)
            {
                Destroy(Ball_);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Ball")
        {
            TOPArm_2.GameOverTime = 4;
            Coin.Play();
            TOPArm_2.ShootingPoints++;
            TOPArm_2.Score++;
            GetComponent<SpriteRenderer>().enabled = false;
            // With the collider off, no further hits count while the coin is hidden.
            GetComponent<CircleCollider2D>().enabled = false;
            StartCoroutine(GoCoinEnable());


        }
    }
}
