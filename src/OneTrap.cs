/*
 * Each time the object is enabled, it waits two seconds, then enables NextTrap and disables
 * itself, so linked traps take turns in a chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OneTrap : MonoBehaviour
{

    public GameObject NextTrap;

    void OnEnable()
    {
        StartCoroutine(GoEnable());
    }

    IEnumerator GoEnable()
    {
        yield return new WaitForSeconds(2f);
        NextTrap.SetActive(true);
        gameObject.SetActive(false);
    }
}
