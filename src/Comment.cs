/*
 * On Start, a saved "Comm" of zero or less is replaced by 5 and the Comment scene loads. The
 * component then always removes itself, because Comm is positive by then.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Comment : MonoBehaviour
{
    public int Comm;

    void Start()
    {
        Comm = PlayerPrefs.GetInt("Comm", 0);

        if (Comm <= 0)
        {
            Comm = 5;
            PlayerPrefs.SetInt("Comm", Comm);
            SceneManager.LoadScene("Comment");
        }

        if (Comm > 0)
        {
            Destroy(gameObject.GetComponent<Comment>());
        }
    }
}
