/*
 * A button that reloads the active scene when clicked. It then sets StartButton.Start_in_Start to
 * true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WinNextButt : MonoBehaviour
{
    public GameController GameController;
    public StartButton StartButton;
    void Start()
    {
        Button btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        StartButton.Start_in_Start = true;
        
    }
}
