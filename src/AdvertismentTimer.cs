/*
 * Each time the object is enabled, a 13-second countdown starts: the bar fills from empty to full,
 * the text shows the whole seconds left, and at zero the object deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdvertismentTimer : MonoBehaviour
{
    private float Sec;
    public Text TimeText;
    public Image Bar;
    private float LineTime;

    private void OnEnable()
    {
        Sec = 13;
        LineTime = 0;
    }

    private void Update()
    {
        Bar.fillAmount = LineTime / 13;
        LineTime += Time.deltaTime;

        if (Time.timeScale > 0)
        {
            Debug.Log("Adv ??");
        }

        TimeText.text = string.Empty + (int)Sec;
        Sec -= Time.deltaTime;

        if (Sec <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
