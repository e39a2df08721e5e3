using UnityEngine;

/// <summary>
/// Shows the andAds screen when the game-over panel that holds it is enabled.
/// </summary>
public class TopDead : MonoBehaviour
{
    public GameObject andAds;

    void OnEnable()
    {
        andAds.SetActive(true);
    }
}
