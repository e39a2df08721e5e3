/*
 * A button handler that plays AudioSource and activates OBJ on every click. It never deactivates
 * OBJ.
 */
using UnityEngine;
using UnityEngine.UI;
public class TrueOBJ : MonoBehaviour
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
        OBJ.SetActive(true);
    }
}
