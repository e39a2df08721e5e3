/*
 * Pauses or resumes all game audio from a static flag shared by every instance. SoundON and
 * SoundOFF only set the flag, and each frame Update applies it to the two buttons and to
 * AudioListener.pause.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

    public static int AudioControll;
    public GameObject ButtonON;
    public GameObject ButtonOFF;

    public void SoundON()
    {
        AudioControll = 10;
    }
    public void SoundOFF()
    {
        AudioControll = 0;
    }

    // Update is called once per frame
    void Update () {

        // Only the values 0 and 10 are acted on, so any other value leaves the buttons and the
        // pause state as they were.
        if (AudioControll == 0)
        {
            ButtonON.SetActive(true);
            ButtonOFF.SetActive(false);
            AudioListener.pause = false;
        }
        if (AudioControll == 10)
        {
            ButtonOFF.SetActive(true);
            ButtonON.SetActive(false);
            AudioListener.pause = true;
        }
    }
}
