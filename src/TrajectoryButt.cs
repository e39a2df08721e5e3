/*
 * A trajectory button. On the first launch, when PlayerPrefs "PerviyZahod" is 0, it sends
 * "PerviyZahod" to GameController and stores 5 so the message is sent only once. A click plays a
 * sound and slows time to 0.9. It also sends "GoTimeScoale", and while TrajectoryPoints remain it
 * sends "RemoveTrajectoryPoints" and hides the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrajectoryButt : MonoBehaviour
{
    public GameController GameController;
    public GameObject ARM;
    public AudioSource AudioSource;

    int PerviyZahod;
    void Start()
    {
        PerviyZahod = PlayerPrefs.GetInt("PerviyZahod", 0);
        Button btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
        if(PerviyZahod == 0)
        {
            GameController.SendMessage("PerviyZahod");
            PerviyZahod = 5;
            PlayerPrefs.SetInt("PerviyZahod", PerviyZahod);
        }
    }

    void TaskOnClick()
    {
        AudioSource.Play();
        // A timeScale of 0.9 also stops the TOP arm scripts, which require exactly 1.
        Time.timeScale = 0.9f;
        GameController.SendMessage("GoTimeScoale");
        if (GameController.TrajectoryPoints > 0)
        {
            GameController.SendMessage("RemoveTrajectoryPoints");
            gameObject.SetActive(false);
        }
    }

}
