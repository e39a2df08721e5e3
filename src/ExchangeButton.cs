/*
 * A button that trades health for balls. On click it plays a sound and, if GameController has
 * health left, sends RemoveHealth_1 to it and AddBall_s to BallScript, moving one unit between the
 * two saved counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeButton : MonoBehaviour
{
    public AudioSource ClickAudio;

    public GameController GameController;
    public BallScript BallScript;
    void Start()
    {
        Button btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        ClickAudio.Play();

        if (GameController.Health > 0)
        {
            GameController.SendMessage("RemoveHealth_1");
            BallScript.SendMessage("AddBall_s");
        }
    }
}
