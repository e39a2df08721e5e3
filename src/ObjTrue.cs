using UnityEngine;
using UnityEngine.UI;

public class ObjTrue : MonoBehaviour
{
    public GameObject Obj;

    private float MyTime;
    private Text MyText;

    // Start is called before the first frame update
    void Start()
    {
        MyTime = 5;
        MyText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        MyTime -= Time.deltaTime;
        // The cast truncates, so the display reads 4 down to 0; Obj appears once time reaches
        // zero.
        MyText.text = "" + (int)MyTime;

        if (MyTime <= 0)
        {
            Obj.SetActive(true);

            Destroy(gameObject);
        }
    }
}
