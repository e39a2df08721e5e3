/*
 * Starts record mode on button click. It plays a sound, makes each Alb_s Transparent and the
 * Level's LevelDetect begin fading, sets time to normal speed, enables TOPLevel and destroys
 * StartComplect.
 */
using UnityEngine;
using UnityEngine.UI;
public class ToRecord : MonoBehaviour
{
    public GameObject Level;
    public GameObject ARM;
    public GameObject GameController;
    public GameObject StartComplect;

    public AudioSource AudioSource;

    public GameObject[] Alb_s;
    public GameObject TOPLevel;

    void Start()
    {
        Button btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        AudioSource.Play();
        foreach (GameObject Alb in Alb_s)
        {
            Alb.GetComponent<Transparent>().StartTransparency = true;
        }
        Level.GetComponent<LevelDetect>().StartTransparency = true;
        // The TOP arm scripts act only when timeScale is exactly 1.
        Time.timeScale = 1;


       TOPLevel.SetActive(true);
        Destroy(StartComplect);                                    
    }
}
