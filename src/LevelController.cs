/*
 * Each frame copies MaxLevel and CurrentLevel from the GameController on this object. It then
 * activates the level markers below MaxLevel and moves Level_Lok under the marker at CurrentLevel.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{

    public int MaxLevel;

    public GameObject Level_Lok;

    public GameObject[] Levels;

    private int Current_Level;
    // Update is called once per frame
    void Update()
    {
        MaxLevel = gameObject.GetComponent<GameController>().MaxLevel;
        Current_Level = gameObject.GetComponent<GameController>().CurrentLevel;

        foreach (GameObject level in Levels)
        {
            for (int z = 0; z < Levels.Length; z++)
            {
                // For example, MaxLevel 3 activates indices 0, 1 and 2. Markers are never
                // deactivated here.
                if (z <= MaxLevel - 1)
                {
                    Levels[z].SetActive(true);
                }

                // CurrentLevel is used directly as a zero-based array index.
                if (z == Current_Level)
                {
                    Level_Lok.transform.parent = Levels[z].transform;
                }
            }
        }
    }
}
