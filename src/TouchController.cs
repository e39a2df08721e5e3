/*
 * Loops a touch hint. Touch shrinks from scale 3 by 0.018 per frame, about 20 frames down to 2.65.
 * Then Circle_Red shows and Speed rises by 3 per frame, filling Line. At 100 both values reset and
 * the cycle repeats.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchController : MonoBehaviour
{
    public GameObject Touch;
    public GameObject Circle_Red;
    public Image Line;
    public float Speed;
    public float Touch_Scale;

    void Start()
    {
        Touch_Scale = 3;
    }

    void Update()
    {
        
        Line.fillAmount = Speed / 100;
        Touch.transform.localScale = new Vector3(Touch_Scale, Touch_Scale, Touch_Scale);
        if(Touch_Scale > 2.65f)
        {
            Touch_Scale -= 0.018f;
            Circle_Red.SetActive(false);
        }
        if(Touch_Scale <= 2.65f)
        {
            Speed += 3;
            Circle_Red.SetActive(true);
        }


        
        if(Speed >= 100)
        {
            Touch_Scale = 3f;
            Speed = 0;
        }
    }
}
