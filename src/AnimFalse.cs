/*
 * Every frame disables ARM's Animator and holds its rotation at -50 degrees about z.
 */
using UnityEngine;

public class AnimFalse : MonoBehaviour
{
    public GameObject ARM;

    private void Update()
    {
        ARM.GetComponent<Animator>().enabled = (false);
        ARM.transform.rotation = Quaternion.Euler(0, 0, -50);
    }
}
