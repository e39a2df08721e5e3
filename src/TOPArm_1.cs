/*
 * Shooter for the record mode. Each press of Fire1 fires one ball at a fixed Speed of 600, while
 * the score and best record are shown and saved. Once the balls run out, a four-second countdown
 * ends the game by showing TopDead and setting GameOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class TOPArm_1 : MonoBehaviour
{

    public Rigidbody2D Bullet;
    public float Speed;
    public GameObject Spawn;
    public Image Bar;

    public int ShootingPoints;
    public Text ShootingPointsText;
    public Text SpeedText;

    public bool _Shooting;
    public GameObject TopDead;

    public int Score;
    public int Top_1_Record;
    public Text ScoreText;
    public TextMesh ScoreMesh;
    public Text RecordText;

    public bool GameOver;
    public float GameOverTime;
    // Start is called before the first frame update
    void Start()
    {
        // The record is read from PlayerPrefs and is 0 when no value has been saved yet.
        Top_1_Record = PlayerPrefs.GetInt("Top_1_Record", 0);

        Speed = 600;
        GameOverTime = 4;
    }

    public void Shooting()
    {
        if (Time.timeScale == 1)
        {
            _Shooting = true;

            ShootingPoints -= 1;
            var clone = Instantiate(Bullet, Spawn.transform.position, Spawn.transform.rotation);
            clone.AddForce(transform.up * Speed, ForceMode2D.Force);
            // Speed is reset to the same 600 after every shot and nothing here charges it, so the
            // bar stays at 600/700, about 0.86.
            Speed = 600;
        }
    }


    // Update is called once per frame
    void Update()
    {

        ShootingPointsText.text = "" + ShootingPoints;
        ScoreMesh.text = "" + Score;
        SpeedText.text = "" + Speed;
        Bar.fillAmount = (Speed / 700);

        ScoreText.text = "" + Score;
        RecordText.text = "" + Top_1_Record;

        // The shot fires on the first held frame. _Shooting then blocks repeats until release,
        // giving one ball per press.
        if (Input.GetButton("Fire1") && ShootingPoints > 0 && Time.timeScale == 1 && !_Shooting)
        {
            Shooting();
        }

        if (!Input.GetButton("Fire1"))
        {
            _Shooting = false;
        }

        if (Score > Top_1_Record)
        {
            Top_1_Record = Score;
            // The record is saved only on frames where the score beats it. After that the two are
            // equal until the score rises again.
            PlayerPrefs.SetInt("Top_1_Record", Top_1_Record);
        }

        if(ShootingPoints <= 0)
        {
            // The countdown runs only while no balls remain, and it is not restored if
            // ShootingPoints rises again later.
            GameOverTime -= Time.deltaTime;
        }

        if(GameOverTime <= 0 && ShootingPoints <= 0)
        {
            TopDead.SetActive(true);
            GameOver = true;
        }
    }
}
