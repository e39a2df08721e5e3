/*
 * Runs a loading splash. Speed rises by 4 per frame and fills Bar as Speed/500, which takes 125
 * frames from zero. At 500 it hides Energy, shows Shoot and Ball, and activates Alb 0.4 seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ZastavkaController : MonoBehaviour
{
    public Image Bar;
    public float Speed;
    public GameObject Energy;
    public GameObject Shoot;
    public GameObject Ball;
    public GameObject Alb;

    void Update()
    {
        Bar.fillAmount = Speed / 500;

        if (Speed < 500)
        {
            Speed += 4;
        }
        else
        {
            Energy.SetActive(false);
            Shoot.SetActive(true);
            Ball.SetActive(true);
            StartCoroutine(Go_Alb());
        }
    }
    IEnumerator Go_Alb()
    {
        yield return new WaitForSeconds(0.4f);
        Alb.SetActive(true);
    }
}
