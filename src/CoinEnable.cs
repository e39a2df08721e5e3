/*
 * Each time it is enabled, waits one second, then activates NextCoin and deactivates itself, so
 * objects linked this way light up one after another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinEnable : MonoBehaviour
{
    public GameObject NextCoin;

    void OnEnable()
    {
        StartCoroutine(GoEnable());
    }

    private IEnumerator GoEnable()
    {
        yield return new WaitForSeconds(1f);
        NextCoin.SetActive(true);
        gameObject.SetActive(false);
    }
}
