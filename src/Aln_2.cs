/*
 * Fades this UI Image out and then destroys its object. The fade waits 0.1 seconds after Start,
 * then lowers alpha by 0.03 each frame, so from full opacity it takes about 34 frames. The step is
 * per frame, so the real duration depends on frame rate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Aln_2 : MonoBehaviour
{
    public Image _Image;
    public float Transparency;

    public bool StartGame;

    private void Start()
    {
        _Image = gameObject.GetComponent<Image>();
        var tempColor = _Image.color;
        Transparency = tempColor.a;
        StartCoroutine(LoadStartGame());
    }

    IEnumerator LoadStartGame()
    {
        yield return new WaitForSeconds(0.1f);
        StartGame = true;
    }

    private void Update()
    {
        if (Transparency > 0 && StartGame)
        {
            Transparency -= 0.03f;
        }

        if (Transparency <= 0 && StartGame)
        {
            Destroy(gameObject);
        }

        var tempColor = _Image.color;
        tempColor.a = Transparency;
        _Image.color = tempColor;
    }
}
