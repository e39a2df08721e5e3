/*
 * Grants one health through GameController's AddHealth after ShowReward sets the Succes flag.
 * Update sends the message on the next frame and clears the flag, and it looks GameController up
 * again by tag whenever the reference is empty.
 */
using UnityEngine;

public class Internet : MonoBehaviour
{
    public GameObject GameController;

    private bool Succes;

    public void Update()
    {
        if (Succes)
        {
            GameController.SendMessage("AddHealth");
            Succes = false;
        }

        if (GameController == null)
        {
            GameController = GameObject.FindGameObjectWithTag("GameController");
        }
    }

    public void ShowReward()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Succes = true;
        }
        else
        {
            Succes = true;
        }
    }
}
