/*
 * Holds the player's ball count, loaded from and saved to PlayerPrefs under "Ball_s", and shows it
 * on this button. A click spends one ball to give Shoot another shot, but only while Shoot is
 * enabled and the count is positive; otherwise the failure sound plays. Other objects change the
 * count by message through AddBall_s and Add_2_Ball_s.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallScript : MonoBehaviour
{
    public Text Ball_s_Text;
    public int Ball_s;

    public GameObject GameController;

    public AudioSource Win_AudioSource;
    public AudioSource No_Win_AudioSource;

    public Shoot Shoot;

    public GameObject Balls_Plus_Unu;
    public GameObject Lok_Spawn_Balls;

    void Start()
    {
        Ball_s = PlayerPrefs.GetInt("Ball_s", 0);
        Button btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void Update()
    {
        Ball_s_Text.text = Ball_s + string.Empty;


        if (Ball_s > 0)
        {
            GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        // With zero or fewer balls the button is tinted light red; otherwise it is plain white.
        if (Ball_s <= 0)
        {
            GetComponent<Image>().color = new Color32(255, 108, 108, 255);
        }
    }
    public void AddBall_s()
    {
        Ball_s++;
        PlayerPrefs.SetInt("Ball_s", Ball_s);
    }

    public void Add_2_Ball_s()
    {
        Ball_s += 2;
        PlayerPrefs.SetInt("Ball_s", Ball_s);
    }

    public void RemoveBall_s()
    {
        Ball_s--;
        PlayerPrefs.SetInt("Ball_s", Ball_s);
    }

    private void TaskOnClick()
    {
        // Time is slowed to 0.9, and GameController is asked to run GoTimeScoale, which sets the
        // scale back to 1 after 0.1 seconds.
        Time.timeScale = 0.9f;
        GameController.SendMessage("GoTimeScoale");
        if (Shoot.GetComponent<Shoot>().enabled == true)
        {
            if (Ball_s > 0)
            {
                Win_AudioSource.Play();
                RemoveBall_s();
                Shoot.ShootingPoints++;
                Instantiate(Balls_Plus_Unu, Lok_Spawn_Balls.transform.position, Lok_Spawn_Balls.transform.rotation);
            }
            else
            {
                No_Win_AudioSource.Play();
            }
        }
        if (Shoot.GetComponent<Shoot>().enabled == false)
        {
            No_Win_AudioSource.Play();
        }
    }
}
