using UnityEngine;
using UnityEngine.UI;

public class SelectLang : MonoBehaviour
{

    public GameObject Select;
    public GameObject Lang;

    // Start is called before the first frame update
    void Start()
    {
        Button button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(TaskOnClick);
    }

    /// <summary>
    /// Lang is shown before Select is destroyed; Select cannot be reopened from here.
    /// </summary>
    void TaskOnClick()
    {
        Lang.SetActive(true);
        Destroy (Select);
    }
}
