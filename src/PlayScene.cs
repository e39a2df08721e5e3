/*
 * Registers its click handler at Start. A click plays the Click sound and loads the scene named in
 * LevelName.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayScene : MonoBehaviour
{

    public AudioSource Click;
    public string LevelName;

    // Start is called before the first frame update
    void Start()
    {
        Button button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        Click.Play();
        SceneManager.LoadScene(LevelName);
    }
}
