/*
 * Runs a charge-and-release shooter. While Fire1 is held, Speed climbs by 3 per frame from 200.
 * Releasing the button, or reaching 700, fires one bullet with that force, spends a shooting point
 * and resets Speed to 200. Update mirrors the counters into the UI and fills Bar as Speed/700. It
 * saves Score to PlayerPrefs under "Top_2_Record" whenever Score beats the record. TopCoin_2 adds
 * Score and ShootingPoints and resets GameOverTime to 4. Once points run out, GameOverTime counts
 * down and then enables TopDead. Nothing happens unless Time.timeScale is exactly 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TOPArm_2 : MonoBehaviour
{
    public Rigidbody2D Bullet;
    public float Speed;
    public GameObject Spawn;
    public Image Bar;

    public int ShootingPoints;
    public Text ShootingPointsText;
    public Text SpeedText;

    /// <summary>
    /// Set by a shot and cleared only when Fire1 is up, so holding the button after an auto-fire at
    /// 700 neither charges nor fires again.
    /// </summary>
    public bool _Shooting;

    public GameObject TopDead;

    public int Score;
    public int Top_2_Record;

    public Text ScoreText;
    public TextMesh ScoreMesh;
    public Text RecordText;

    public float GameOverTime;

    void Start()
    {
        Top_2_Record = PlayerPrefs.GetInt("Top_2_Record", 0);

        Speed = 200f;
        GameOverTime = 4;
    }

    public void Shooting()
    {
        if (Time.timeScale == 1)
        {
            _Shooting = true;

            ShootingPoints--;
            Rigidbody2D Bullets = Instantiate(Bullet, Spawn.transform.position, Spawn.transform.rotation);
            // Example: releasing after 100 charged frames pushes with 200 + 3 * 100 = 500 along
            // the arm's up direction.
            Bullets.AddForce(transform.up * Speed, ForceMode2D.Force);
            Speed = 200f;

            gameObject.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<AudioSource>().enabled = false;
        }    
    }

    void Update()
    {
        ShootingPointsText.text = "" + ShootingPoints + "";
        ScoreMesh.text = "" + Score + "";
        SpeedText.text = "" + Speed + "";
        
        Bar.fillAmount = Speed / 700;
        ScoreText.text = "" + Score + "";
        RecordText.text = "" + Top_2_Record + "";

        if (Input.GetButton("Fire1") && ShootingPoints > 0 && Time.timeScale == 1 && _Shooting == false)
        {
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<AudioSource>().enabled = true;
            Speed += 3;
        }
        // Fires at full charge without waiting for release.
        if (Input.GetButton("Fire1") && Speed >= 700 && Time.timeScale == 1 && _Shooting == false)
        {
            Shooting();
        }
        if (Input.GetButtonUp("Fire1") && ShootingPoints > 0 && Time.timeScale == 1 && _Shooting == false)
        {
            Shooting();
        }
        if (!Input.GetButton("Fire1"))
        {           
            _Shooting = false;
        }
        if (Score > Top_2_Record)
        {
            Top_2_Record = Score;
            PlayerPrefs.SetInt("Top_2_Record", Top_2_Record);
        }
        // A hit that resets GameOverTime to 4 and adds a point stops this countdown.
        if (ShootingPoints <= 0)
        {
            GameOverTime -= Time.deltaTime;
        }
        if (GameOverTime <= 0 && ShootingPoints <= 0)
        {
            TopDead.SetActive(true);
        }
    }
}
