/*
 * Sets timeScale to 0.9 at Start and, on click, reloads the active scene without a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RestartButton : MonoBehaviour {

    // Start is called before the first frame update
    void Start()
    {
        // Shoot treats 0.9 as the value at which it blocks firing and plays its idle animation.
        Time.timeScale = 0.9f;
        Button button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
