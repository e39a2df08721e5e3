/*
 * Each frame writes the Timer's minutes and whole seconds into TimeText without padding, as in "2
 * : 7".
 */
using UnityEngine;
using UnityEngine.UI;

public class FonTimer : MonoBehaviour
{
    public Text TimeText;
    public Timer Timer;

    private void Update()
    {
        TimeText.text = Timer.Min + " : " + (int)Timer.Sec;
    }
}
