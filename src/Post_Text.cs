/*
 * Each frame finds the objects tagged ARM and Slot and shows the shooter's remaining balls and the
 * slot's coin progress as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Post_Text : MonoBehaviour
{

    public int Ball_s;
    public int Current_Coin_s;
    public int Max_Coin_s;

    public Text Ball_s_Text;
    public Text Coin_s_Text;

    public GameObject ARM;
    public GameObject Slot;
    // Update is called once per frame
    void Update()
    {
        // FindWithTag returns a single active match, so only one tagged Slot should be active at a
        // time.
        ARM = GameObject.FindWithTag("ARM");
        Slot = GameObject.FindWithTag("Slot");

        Ball_s = ARM.GetComponent<Shoot>().ShootingPoints;

        // For the slot named "TOP Level", the coin counts keep their previous values.
        if(Slot.name != "TOP Level")
        {
            Current_Coin_s = Slot.GetComponent<Slot>().CurrentCoins;
            Max_Coin_s = Slot.GetComponent<Slot>().MaxCoins;
        }

        Ball_s_Text.text = "" + Ball_s;
        Coin_s_Text.text = "" + Current_Coin_s + " / " + Max_Coin_s;
    }
}
