/*
 * Keeps one AudioGame across scene loads: the first instance is stored in Instance and kept alive,
 * and any later instance destroys its own object.
 */
using UnityEngine;

public class AudioGame : MonoBehaviour
{
    public static AudioGame Instance;

    private void Awake()
    {
        InstantiateController();
    }

    private void InstantiateController()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != Instance)
        {
            Destroy(gameObject);
        }
    }
}
