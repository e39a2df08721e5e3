/*
 * Click handler for the level arrows. Added raises CurrentLevel by one and Denied lowers it by
 * one, each playing the click sound. No bounds are checked here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModButt : MonoBehaviour
{

    public GameController GameController;
    public bool Added;
    public bool Denied;
    public AudioSource AudioSource;

    // Start is called before the first frame update
    void Start()
    {
        Button button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        if (Added)
        {
            GameController.CurrentLevel++;
            AudioSource.Play();
        }

        if (Denied)
        {
            GameController.CurrentLevel--;
            AudioSource.Play();
        }
    }
}
