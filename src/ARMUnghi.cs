/*
 * Shows ARM's current z rotation as a whole number on this object's TextMesh and keeps the text
 * drawn at sorting order 100 in the Default layer. Each frame it reloads every object tagged
 * MainCamera and sets the text's rotation from the cameras found.
 */
using UnityEngine;
using UnityEngine.UI;

public class ARMUnghi : MonoBehaviour
{
    private TextMesh MyText;
    string sortingLayerName = "Default";
    int orderInLayer;
    public GameObject[] Camers;
    public GameObject ARM;

    public float Unghi;
    void Start()
    {
        MyText = gameObject.GetComponent<TextMesh>();
        sortingLayerName = "Default";
        orderInLayer = 100;
    }

    void Update()
    {
        Unghi = ARM.transform.eulerAngles.z;
        // The cast truncates, so 359.8 degrees shows as 359.
        MyText.text = string.Empty + (int)Unghi;

        gameObject.GetComponent<MeshRenderer>().sortingLayerName = sortingLayerName;
        gameObject.GetComponent<MeshRenderer>().sortingOrder = orderInLayer;

        Camers = GameObject.FindGameObjectsWithTag("MainCamera");

        // Each camera in the array overwrites the rotation, so the last one found decides: 180
        // about y if it is named "Main Camera (2)", zero otherwise.
        foreach (GameObject a in Camers)
        {
            if (a != null && a.name != "Main Camera (2)")
            {
                gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            }

            if (a != null && a.name == "Main Camera (2)")
            {
                gameObject.transform.eulerAngles = new Vector3(0f, 180f, 0f);
            }
        }
    }
}
