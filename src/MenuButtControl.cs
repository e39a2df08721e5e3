/*
 * Swaps the start button for its inactive twin when GameController.Health is zero or below. Once
 * health is positive again, it restores the start button and hides BlackFon.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuButtControl : MonoBehaviour
{

    public GameController GameController;

    public GameObject StartButton;
    public GameObject StartButton_False;
    public GameObject BlackFon;

    // Update is called once per frame
    void Update()
    {
        // Only this branch checks the two buttons for null before using them.
        if(GameController.Health <= 0 && StartButton != null && StartButton_False != null)
        {
            StartButton.SetActive(false);
            StartButton_False.SetActive(true);
        }
        if(GameController.Health > 0)
        {
            StartButton.SetActive(true);
            StartButton_False.SetActive(false);
            BlackFon.SetActive(false);
        }


    }
}
