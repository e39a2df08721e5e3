/*
 * A button whose flags choose its action: with NoButton set, a click loads the scene "Scene"; with
 * YesButton set, it opens an external web page. If both flags are set, both actions run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CommButt : MonoBehaviour
{
    public bool NoButton;
    public bool YesButton;

    void Start()
    {
        Button btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {

        if (NoButton == true)
        {
            SceneManager.LoadScene("Scene");
        }

        if (YesButton == true)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.LuckyShot");
        }
    }
}
