/*
 * Fades in a UI Image by adding Plus to its alpha each frame, starting from its current value. It
 * loads the "Scene" scene once alpha reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class TransparentPlus : MonoBehaviour
{
   public Image _Image;
    public float Transparency;
    public float Plus;

    void Start()
    {
        _Image = gameObject.GetComponent<Image>();
        Color TransparencyColor = _Image.color;
        Transparency = TransparencyColor.a;

    }

    void Update()
    {
        Transparency += Plus;
        Color TransparencyColor = _Image.color;
        TransparencyColor.a = Transparency;
        _Image.color = TransparencyColor;
        if(Transparency >= 1f)
        {
            // Example: with Plus 0.01 from alpha 0, the load comes after 100 frames.
            SceneManager.LoadScene("Scene");
        }
    }
}
