/*
 * A target slot. When it is enabled, it gives the shooter its ShootingPoints budget and shows its
 * coin count. Once CurrentCoins reaches MaxCoins, it marks both the shooter and GameController as
 * won, then asks GameController for the next slot two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour
{

    public int MaxCoins;
    public int CurrentCoins;

    public GameObject ARM;

    public int ShootingPoints;

    public Text CointsText;
    public GameObject GameController;

    private int Controll;

    void OnEnable()
    {
        // This runs on every enable, so re-enabling a slot resets the shooter's balls to this
        // slot's value.
        ARM.GetComponent<Shoot>().ShootingPoints = ShootingPoints;
    }


    IEnumerator GoWin()
    {
        // Controll is set first so that Update does not start GoWin again during the two-second
        // wait.
        Controll = 10;
        ARM.GetComponent<Shoot>().Win = true;
        GameController.GetComponent<GameController>().Win = true;
        yield return new WaitForSeconds(2f);
        GameController.SendMessage("NewSlot");
    }


    void Update()
    {
        CointsText.text = CurrentCoins + " / " + MaxCoins;

        if (CurrentCoins >= MaxCoins && Controll == 0)
        {
            StartCoroutine(GoWin());
        }
    }
}
