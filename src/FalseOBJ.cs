/*
 * A button that plays its click sound and deactivates OBJ.
 */
using UnityEngine;
using UnityEngine.UI;

public class FalseOBJ : MonoBehaviour
{
    public AudioSource AudioSource;
    public GameObject OBJ;

    void Start()
    {
        Button btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        AudioSource.Play();
        OBJ.SetActive(false);
    }
}
