/*
 * Fades out a UI Image. Transparency starts at the Image's alpha and falls by Minus each frame
 * once another script sets StartTransparency. The object is destroyed when alpha reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Transparent : MonoBehaviour
{
    public Image _Image;
    public float Transparency;
    public float Minus;
    public bool StartTransparency;


    void Start()
    {
        _Image = gameObject.GetComponent<Image>();
        Color TransparencyColor = _Image.color;
        Transparency = TransparencyColor.a;
    }

    void Update()
    {
        if (StartTransparency)
        {
            Transparency -= Minus;
        }
        Color TransparencyColor = _Image.color;
        TransparencyColor.a = Transparency;
        _Image.color = TransparencyColor;
        if (Transparency <= 0)
        {
            // Example: with Minus 0.02 from alpha 1, this happens after 50 frames.
            Destroy(gameObject);
        }
    }
}
