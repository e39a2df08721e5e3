/*
 * Shows "Level N" for the GameController's CurrentLevel and fades that text once StartTransparency
 * is set. It also tracks which slot object is named after the current level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDetect : MonoBehaviour
{

    public Text LevelText;

    public GameObject GameController;

    public float Transparency;
    public bool StartTransparency;
    public GameObject CurrentSlot;

    private GameObject[] TotalSlots;
    // Start is called before the first frame update
    void Start()
    {
        LevelText = gameObject.GetComponent<Text>();
        Transparency = 0.7f;
    }

    // Update is called once per frame

    void Update()
    {

        // Slots are rescanned every frame. If no slot is named "Slot_" plus the level, CurrentSlot
        // keeps its last match.
        TotalSlots = GameController.GetComponent<GameController>().Slots;

        foreach (GameObject totalSlots in TotalSlots)
        {
            if (totalSlots.name == "Slot_" + GameController.GetComponent<GameController>().CurrentLevel)
            {
                CurrentSlot = totalSlots;
            }

        }

        if (StartTransparency)
        {
            // The fade is counted per frame, not per second. From 0.7 the alpha reaches zero after
            // 35 frames and keeps decreasing after that.
            Transparency -= 0.02f;
        }

        LevelText.text = "Level " + GameController.GetComponent<GameController>().CurrentLevel;

        Color color = LevelText.color;
        color.a = Transparency;
        LevelText.color = color;

    }
}
