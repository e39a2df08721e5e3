/*
 * Watches the Slot on the same object and, on the frame its coin count equals MaxCoins, plays the
 * sound, starts the Laws animator and removes this component so it fires once.
 */
using UnityEngine;

public class LawsDestroy : MonoBehaviour
{
    
    public int MaxCoins;

    public GameObject Laws;

    AudioSource Audio;
    void Start()
    {
        Audio = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // This is an exact equality check, so a count that jumps past MaxCoins without landing on
        // it never triggers.
        if(gameObject.GetComponent<Slot>().CurrentCoins == MaxCoins)
        {
            Audio.Play();
            Laws.GetComponent<Animator>().enabled = true;
            Destroy(gameObject.GetComponent<LawsDestroy>());
        }
    }
}
