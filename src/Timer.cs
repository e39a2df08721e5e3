/*
 * Keeps a health refill countdown in Min and Sec and saves both to PlayerPrefs every frame, along
 * with the current UTC time. While GameController.Health is below 5, Sec runs down, and each time
 * Min goes negative it is wrapped back and AddHealth is sent to this object. On the first Start
 * after launch, Load subtracts the seconds elapsed since the last save, so the countdown advances
 * while the game was closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Timer : MonoBehaviour
{

    public Text TimeText;
    public int Min;
    public float Sec;
    public GameController GameController;

    public float Diference;

    public float Minute_s;

    /// <summary>
    /// Because this flag is static, Load runs once per launch and not on scene reloads.
    /// </summary>
    private static bool Prviy_Vhod = false;

    public TimeSpan timeDifference;
    public DateTime currentTimeAndDate;
    public DateTime lastSavedTimeAndDate;


    // Start is called before the first frame update
    void Start()
    {
        Min = PlayerPrefs.GetInt("Min", 0);
        Sec = PlayerPrefs.GetFloat("Sec", 0);

        if (!Prviy_Vhod)
        {
            Load();
            Prviy_Vhod = true;
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (Sec > -2)
        {
            TimeText.text = Min + " : " + (int)Sec;
        }

        else
        {
            TimeText.text = "0 : 0";
        }

        // At full health, Sec is held no lower than -3.
        if(GameController.Health == 5 && Sec < -3)
        {
            Sec = -3;
        }

        if (GameController.Health < 5)
        {
            Sec -= Time.deltaTime;
        }

        // This check runs before the Sec wrap. For example, Min 0 and Sec -1 become Sec 59 and Min
        // -1, and on the next frame Min returns to 0 and AddHealth is sent.
        if (Min < 0)
        {
            Min += 1;
            SendMessage("AddHealth");
            PlayerPrefs.SetInt("Min", Min);
        }

        // Only one minute is unwound per frame. For example, Min 2 and Sec -130 become Min 1 and
        // Sec -70, then Min 0 and Sec -10, then Min -1 and Sec 50.
        if (Sec < 0)
        {
            Sec += 60;
            Min -= 1;
            PlayerPrefs.SetInt("Min", Min);
        }

        PlayerPrefs.SetFloat("Sec", Sec);

        currentTimeAndDate = DateTime.UtcNow;

        lastSavedTimeAndDate = currentTimeAndDate;

        // The time is stored as text in the current culture's format. Load reads it back with
        // TryParse, and a failed parse counts as no elapsed time.
        PlayerPrefs.SetString("lastSavedTimeAndDate", lastSavedTimeAndDate.ToString());
    }

    void Load()
    {
        currentTimeAndDate = DateTime.UtcNow;

        if (!DateTime.TryParse(PlayerPrefs.GetString("lastSavedTimeAndDate"), out lastSavedTimeAndDate))
        {
            lastSavedTimeAndDate = currentTimeAndDate;
        }

        timeDifference = currentTimeAndDate - lastSavedTimeAndDate;

        // The elapsed time is truncated to whole seconds.
        Diference = (int)timeDifference.TotalSeconds;


        if (GameController.Health < 5)
        {
           Sec -= Diference;
        }
    }
}
