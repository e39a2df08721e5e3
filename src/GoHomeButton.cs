/*
 * A button that plays Click and then loads the scene named "Scene".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoHomeButton : MonoBehaviour
{
    public AudioSource Click;

    void Start()
    {
        Button btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        Click.Play();
        SceneManager.LoadScene("Scene");
    }
}
