/*
 * Plays the Click sound and reloads the active scene by name. The reload resets the scene but not
 * static fields such as StartButton.Start_in_Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RestartButt : MonoBehaviour {

    public AudioSource Click;

    // Start is called before the first frame update
    void Start()
    {
        Button button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        Click.Play();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
