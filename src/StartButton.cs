/*
 * Starts play in the loaded level. It fades the Alb_s objects and the level label, enables Shoot,
 * sets timeScale to 1, sends LoadedLevel to GameController and destroys the start panel. A click
 * does this at once; if the static Start_in_Start was set before this scene loaded, Start does the
 * same after 0.1 seconds without a click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour
{

    public GameObject Level;
    public GameObject ARM;
    public GameObject GameController;
    public GameObject StartComplect;
    public AudioSource AudioSource;
    public GameObject[] Alb_s;

    /// <summary>
    /// Being static, this flag survives scene reloads. Start clears it so one setting produces one
    /// automatic start.
    /// </summary>
    public static bool Start_in_Start;

    // Start is called before the first frame update
    void Start()
    {
        Button button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(TaskOnClick);

        if (Start_in_Start)
        {
            Start_in_Start = false;
            StartCoroutine(LoadNextLevel());
        }
    }

    void TaskOnClick()
    {
        AudioSource.Play();

        foreach (GameObject alb in Alb_s)
        {
            alb.GetComponent<Transparent>().StartTransparency = true;
        }

        Level.GetComponent<LevelDetect>().StartTransparency = true;

        ARM.GetComponent<Shoot>().enabled = true;
        // Shoot fires only at a timeScale of 1.
        Time.timeScale = 1f;
        GameController.SendMessage("LoadedLevel");
        Destroy(StartComplect);
    }

    IEnumerator LoadNextLevel()
    {
        // These are the same steps as TaskOnClick, delayed by 0.1 seconds of scaled time, so both
        // paths must be changed together.
        yield return new WaitForSeconds(0.1f);

        AudioSource.Play();

        foreach (GameObject alb in Alb_s)
        {
            alb.GetComponent<Transparent>().StartTransparency = true;
        }

        Level.GetComponent<LevelDetect>().StartTransparency = true;

        ARM.GetComponent<Shoot>().enabled = true;
        Time.timeScale = 1f;
        GameController.SendMessage("LoadedLevel");
        Destroy(StartComplect);
    }
}
