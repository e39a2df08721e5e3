/*
 * Loads the "2 Game" scene when this object is enabled and again at Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TopLVL : MonoBehaviour
{
    public Shoot Shoot;
    private void Start()
    {
        SceneManager.LoadScene("2 Game");
        
    }
    void OnEnable()
    {
        SceneManager.LoadScene("2 Game");
    }
}
