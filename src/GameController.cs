/*
 * Holds the game state: health, trajectory points, the highest unlocked level (MaxLevel) and the
 * selected level. All are saved in PlayerPrefs and shown in three Text fields. Start loads the
 * saved values, shows one random camera and grants starting health and balls on the first launch.
 * Update watches Shoot's remaining shots; when none are left it calls Dead after a 3-second check.
 * Other objects drive this class through SendMessage, so several private methods are reached only
 * by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public GameObject WyN;
    public GameObject WyN_lvl1;
    public GameObject DEAD;
    public GameObject DEAD_h1;
    public GameObject DEAD_lvl1;
    public GameObject DEAD_h1_lvl1;
    public GameObject TOPDead;

    public AudioSource ClickSound;
    public BallScript BallScript;

    public bool Win;
    public bool DeadController;
    public bool DeadStat;

    /// <summary>
    /// Static, so the value is shared by every instance and outlives scene reloads; Start resets it
    /// to MaxLevel.
    /// </summary>
    public static int Level;
    public int TrajectoryPoints;
    public int CurrentLevel;
    public int MaxLevel;
    public int Health;

    public Text TrajectoryText;
    public Text LevelText;
    public Text HealthText;

    public GameObject ARM;
    public Shoot Shoot;
    public GameObject[] Camers;
    public GameObject[] Slots;
    public GameObject[] Ball_s;

    /// <summary>
    /// Static death counter that Dead resets to 0 on reaching 3, so it cycles 0, 1, 2.
    /// </summary>
    public static int Dead_Point_s;

    private int Prim_Whod;

    private void Start()
    {
        Time.timeScale = 1;
        Health = PlayerPrefs.GetInt("Health", 0);
        Prim_Whod = PlayerPrefs.GetInt("Prim_Whod", 0);
        MaxLevel = PlayerPrefs.GetInt("MaxLevel", 0);
        TrajectoryPoints = PlayerPrefs.GetInt("TrajectoryPoints", 0);
        NewCamera();
        Level = MaxLevel;
        Win = false;

        if (CurrentLevel != Level)
        {
            CurrentLevel = Level;
        }

        // Runs only while the saved flag is 0; saving it as 1 makes later starts skip the grant of
        // 2 health and 2 balls.
        if (Prim_Whod == 0)
        {
            Prim_Whod = 1;
            Add_2_Health();
            BallScript.SendMessage("Add_2_Ball_s");
            PlayerPrefs.SetInt("Prim_Whod", Prim_Whod);
        }
    }

    /// <summary>
    /// Advances Level after a cleared level and shows a result panel. Example with MaxLevel 2,
    /// CurrentLevel 2 and 5 slots: Level goes from 2 to 3, which is above MaxLevel and below 5, so
    /// MaxLevel becomes 3, is saved, and WyN_lvl1 is shown.
    /// </summary>
    private void NewSlot()
    {
        Level++;

        DestroyBall_s();

        if (CurrentLevel == MaxLevel - 1)
        {
            WyN.SetActive(true);
        }

        if (CurrentLevel >= MaxLevel && Level >= Slots.Length)
        {
            WyN.SetActive(true);
        }

        if (Level > MaxLevel && Level < Slots.Length)
        {
            MaxLevel = Level;
            PlayerPrefs.SetInt("MaxLevel", MaxLevel);
            WyN_lvl1.SetActive(true);
        }
        else
        {
            WyN.SetActive(true);
        }
    }

    public void LoadedLevel()
    {
        Level = CurrentLevel;
        Slots[Level].SetActive(true);
    }

    public void Add_CurrentLevel()
    {
        ClickSound.Play();
        // Together with Remove_CurrentLevel, this keeps CurrentLevel within 0..MaxLevel.
        if (CurrentLevel < MaxLevel)
        {
            CurrentLevel++;
        }
    }

    public void Remove_CurrentLevel()
    {
        ClickSound.Play();
        if (CurrentLevel > 0)
        {
            CurrentLevel--;
        }
    }

    /// <summary>
    /// DeadStat is set by whichever branch runs first, so each life ends in one outcome. With
    /// health left, one point is spent and DEAD_h1 is shown. With none left, DEAD is shown; at
    /// level 1 or above on MaxLevel, DEAD_lvl1 is shown instead and MaxLevel drops by one and is
    /// saved. A win or an already set DeadStat blocks all of this.
    /// </summary>
    public void Dead()
    {
        DestroyBall_s();
        if (Win == false && Level >= 1 && DeadStat == false)
        {
            Dead_Point_s++;
            if (Health < 1 && Level != MaxLevel && DeadStat == false && Win == false)
            {
                DeadStat = true;
                DEAD.SetActive(true);
            }
            if (Health >= 1 && Level != MaxLevel && DeadStat == false && Win == false)
            {
                DeadStat = true;
                DamageHealth();
            }

            if (Health < 1 && Level == MaxLevel && DeadStat == false && Win == false)
            {
                DeadStat = true;
                DEAD_lvl1.SetActive(true);
                MaxLevel--;
                PlayerPrefs.SetInt("MaxLevel", MaxLevel);
            }
            if (Health >= 1 && Level == MaxLevel && DeadStat == false && Win == false)
            {
                DeadStat = true;
                DamageHealth();
            }
        }

        if (Win == false && Level < 1 && DeadStat == false)
        {
            Dead_Point_s++;

            if (Health >= 1 && Win == false && DeadStat == false && Win == false)
            {
                DeadStat = true;
                DamageHealth();
            }
            if (Health < 1 && Win == false && DeadStat == false && Win == false)
            {
                DeadStat = true;
                DEAD.SetActive(true);
            }
        }

        // Example: the third death takes the counter from 2 to 3, and it is reset to 0 here.
        if (Dead_Point_s >= 3)
        {
            Dead_Point_s = 0;
        }
    }

    /// <summary>
    /// Reached by SendMessage from ExchangeButt; it does nothing when Health is 0 or less.
    /// </summary>
    private void AddTrajectoryPoints()
    {
        if (Health > 0)
        {
            Health--;
            TrajectoryPoints += 5;
            PlayerPrefs.SetInt("Health", Health);
            PlayerPrefs.SetInt("TrajectoryPoints", TrajectoryPoints);
        }
    }

    private void RemoveTrajectoryPoints()
    {
        if (TrajectoryPoints > 0)
        {
            TrajectoryPoints--;
            PlayerPrefs.SetInt("TrajectoryPoints", TrajectoryPoints);
        }
    }

    private void PerviyZahod()
    {
        AddHealth();
        TrajectoryPoints += 5;
        PlayerPrefs.SetInt("TrajectoryPoints", TrajectoryPoints);
    }

    private void DestroyBall_s()
    {
        Ball_s = GameObject.FindGameObjectsWithTag("Ball");
        foreach (GameObject Balls in Ball_s)
        {
            if (Ball_s != null)
            {
                Destroy(Balls);
            }
        }
    }

    private void DamageHealth()
    {
        if (Win == false)
        {
            DEAD_h1.SetActive(true);
            Health--;
            PlayerPrefs.SetInt("Health", Health);
        }
    }

    /// <summary>
    /// This method and the Add_N_Health variants cap Health at 5, e.g. 4 + 2 gives 5.
    /// </summary>
    private void AddHealth()
    {
        Health++;

        if (Health > 5)
        {
            Health = 5;
        }

        PlayerPrefs.SetInt("Health", Health);
    }

    private void Add_2_Health()
    {
        Health += 2;

        if (Health > 5)
        {
            Health = 5;
        }

        PlayerPrefs.SetInt("Health", Health);
    }

    private void Add_3_Health()
    {
        Health += 3;

        if (Health > 5)
        {
            Health = 5;
        }

        PlayerPrefs.SetInt("Health", Health);
    }

    private void Add_5_Health()
    {
        Health = 5;

        if (Health > 5)
        {
            Health = 5;
        }

        PlayerPrefs.SetInt("Health", Health);
    }

    private void RemoveHealth_1()
    {
        Health--;
        PlayerPrefs.SetInt("Health", Health);
    }

    private void NewCamera()
    {
        // One camera at random is shown and the others hidden; an empty array changes nothing.
        int C = Random.Range(0, Camers.Length);
        foreach (GameObject Camera in Camers)
        {
            Camera.SetActive(Camera == Camers[C]);
        }
    }

    /// <summary>
    /// Sent by name from BallScript right after it sets the time scale to 0.9; it restores 1 after
    /// 0.1 seconds of scaled time.
    /// </summary>
    public IEnumerator GoTimeScoale()
    {
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Death is declared only if, after 3 seconds, Shoot.DeadSeconds is at most 0, no win is set
    /// and there are still no shots left.
    /// </summary>
    private IEnumerator GoShootDead()
    {
        yield return new WaitForSeconds(3f);
        
        if (Shoot.DeadSeconds <= 0 && Win == false && Shoot.ShootingPoints <= 0)
        {
            DeadController = true;
            gameObject.SendMessage("Dead");
        }
    }

    private void Update()
    {
        // While shots are at zero and no death is recorded, a new delayed check starts every
        // frame. The first check that declares death sets DeadController, which stops further
        // starts.
        if (Shoot != null && Shoot.ShootingPoints <= 0 && DeadController == false)
        {
            StartCoroutine(GoShootDead());
        }

        TrajectoryText.text = string.Empty + TrajectoryPoints;
        LevelText.text = "lvl : " + CurrentLevel;
        HealthText.text = string.Empty + Health;

        // Health below 3 is raised by 3 with the cap of 5, e.g. 2 becomes 5 and 0 becomes 3.
        if (Health < 3)
        {
            Add_3_Health();
        }
    }
}
