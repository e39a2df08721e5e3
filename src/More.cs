using UnityEngine;
using UnityEngine.UI;

public class More : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        Button button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(TaskOnClick);
    }

    /// <summary>
    /// Opens the developer page on Google Play through the system URL handler.
    /// </summary>
    void TaskOnClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
}
