/*
 * Charges and fires the player's ball. Holding Fire1 raises Speed each frame, and releasing the
 * button or reaching 700 spawns a Bullet pushed along this object's up axis with that force.
 * ShootingPoints counts the balls left: Slot sets it and Post_Text reads it. Shots happen only at
 * timeScale exactly 1, and _Shooting blocks another shot until the button is released.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shoot : MonoBehaviour
{

    public Rigidbody2D Bullet;
    public float Speed;
    public GameObject Spawn;
    public Image Bar;

    public int ShootingPoints;
    public Text ShootingPointsText;
    public Text SpeedText;

    public GameObject GameController;

    public bool Win;

    public bool _Shooting;

    public float DeadSeconds;
    public bool Dead;

    // Start is called before the first frame update
    void Start()
    {
        Speed = 200;
    }

    public void Shooting()
    {
        // This guard also covers direct calls, so nothing fires while a menu holds timeScale at
        // 0.9.
        if (Time.timeScale == 1)
        {
            _Shooting = true;

            ShootingPoints -= 1;
            var clone = Instantiate(Bullet, Spawn.transform.position, Spawn.transform.rotation);
            clone.AddForce(transform.up * Speed, ForceMode2D.Force);
            // The charge is reset so the next press starts again from 200.
            Speed = 200;

            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }

    IEnumerator TrapDead()
    {
        yield return new WaitForSeconds(2.7f);
        Dead = true;

        yield return new WaitForSeconds(0.3f);
        GameController.SendMessage("Dead");
    }

    


    // Update is called once per frame
    void Update()
    {
       
        ShootingPointsText.text = "" + ShootingPoints;
        SpeedText.text = "" + Speed;
        // 700 is a full bar, so Speed 200 fills about 0.29 and Speed 700 fills 1.
        Bar.fillAmount = (Speed / 700);

        if (DeadSeconds > 0)
        {
            DeadSeconds -= Time.deltaTime;
        }


        if (Time.timeScale == 0.9f)
        {
            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<AudioSource>().enabled = false;
        }


        if (Input.GetButton("Fire1") && ShootingPoints > 0 && Time.timeScale == 1 && !_Shooting)
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<AudioSource>().enabled = true;
            // Speed rises by 3 per frame, so from 200 it takes 167 held frames to pass 700 (200 +
            // 3 × 167 = 701).
            Speed += 3;
        }

        // At full charge the shot fires while the button is still held. _Shooting then stops the
        // release check below from firing a second time.
        if (Input.GetButton("Fire1") && Speed >= 700 && Time.timeScale == 1 && !_Shooting)
        {
            Shooting();
        }

        // Releasing before full charge fires at whatever Speed has been reached.
        if (Input.GetButtonUp("Fire1") && ShootingPoints > 0 && Time.timeScale == 1 && !_Shooting)
        {
            Shooting();
        }

        // _Shooting clears only once Fire1 is up, so each press fires at most once.
        if(!Input.GetButton("Fire1"))
        {
            _Shooting = false;
        }
    }
}
