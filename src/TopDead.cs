using UnityEngine;

/// <summary>
/// Holds a reference to andAds; enabling it runs nothing.
/// </summary>
public class TopDead : MonoBehaviour
{
    public GameObject andAds;

    void OnEnable()
    {
    }
}
