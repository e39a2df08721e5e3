/*
 * A button that plays a click and asks GameController to run AddTrajectoryPoints, which trades one
 * health for five trajectory points while health is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeButt : MonoBehaviour
{
    public GameController GameController;
    public AudioSource AudioSource;

    void Start()
    {
        Button btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        AudioSource.Play();
        GameController.SendMessage("AddTrajectoryPoints");
    }
}
