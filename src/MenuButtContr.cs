/*
 * Each frame shows Exit_Butt only while the Shoot component is enabled and hides it otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuButtContr : MonoBehaviour
{

    public GameObject Exit_Butt;
    public Shoot Shoot;
    // Update is called once per frame
    void Update()
    {
        if(Shoot.GetComponent<Shoot>().enabled)
        {
            Exit_Butt.SetActive(true);
        }
        if (!Shoot.GetComponent<Shoot>().enabled)
        {
            Exit_Butt.SetActive(false);
        }
    }
}
