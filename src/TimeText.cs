using UnityEngine;

public class TimeText : MonoBehaviour
{

    private TextMesh MyText;
    private float MyTime;

    public GameObject[] Camers;
    public Rotate Rotate;

    private int orderInLayer;
    private string sortingLayerName = "Default"; //тут написать название вашего слоя, сейчас установлен "Default"

    void Start()
    {
        MyText = gameObject.GetComponent<TextMesh>();

        MyTime = 8;

        sortingLayerName = "Default"; //тут написать название вашего слоя, сейчас установлен "Default"
        orderInLayer = 1; //тут любое значение больше 0
    }

    /// <summary>
    /// Flips between 500 and -500; any other Speed becomes 500.
    /// </summary>
    void NextDirection()
    {
        if(Rotate.Speed == 500)
        {
            Rotate.Speed = -500;
        }

        else
        {
            Rotate.Speed = 500;
        }
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.GetComponent<MeshRenderer>().sortingLayerName = sortingLayerName; //назначим текстовому объекту слой
        gameObject.GetComponent<MeshRenderer>().sortingOrder = orderInLayer; //назначим текстовому объекту sorting order

        Camers = GameObject.FindGameObjectsWithTag("MainCamera");

        foreach (GameObject Camera in Camers)
        {
            // The y-flip is applied only when a camera with that exact name is tagged MainCamera;
            // nothing here undoes it.
            if (Camera != null && Camera.name == "Main Camera (2)")
            {
                gameObject.transform.eulerAngles = new Vector3(0, 180, 0);
            }
        }

            MyTime -= Time.deltaTime;
        // Every 8 s the rotation reverses; the display counts 7 down to 0.
        MyText.text = "" + (int)MyTime;

        if (MyTime < 0)
        {
            NextDirection();

            MyTime = 8;
        }
    }
}
