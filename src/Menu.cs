/*
 * One click handler is shared by several in-game menu buttons. The boolean fields set in the
 * inspector decide which actions run, and one button can have more than one set. Requests go to
 * the GameController object by SendMessage, so the receiving methods are found by name at runtime.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{

    public Shoot Shoot;
    public GameObject FULLMenu_inGame;
    public GameObject GameController;
    public GameObject MenuButt;
    public AudioSource AudioSource;

    public bool MenuButton;
    public bool PlayButton;
    public bool RestartButton;
    public bool SoundON;
    public bool SoundOFF;
    public bool Exit;

    // Start is called before the first frame update
    void Start()
    {
        Button button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        AudioSource.Play();
        if (MenuButton)
        {
            // The menu uses 0.9 rather than 0 because Shoot fires only at exactly 1 and switches
            // to its idle animation at 0.9. The scene keeps moving slowly while firing is blocked.
            Time.timeScale = 0.9f;
            FULLMenu_inGame.SetActive(true);
            MenuButt.SetActive(false);
        }

        if (PlayButton)
        {
            GameController.SendMessage("GoTimeScoale");
            MenuButt.SetActive(true);
            FULLMenu_inGame.SetActive(false);
        }

        if (RestartButton)
        {
            // While Shoot is enabled, play is in progress, so the restart goes through
            // GameController's Dead handler. Otherwise the scene is reloaded directly.
            if (Shoot.GetComponent<Shoot>().enabled)
            {
                GameController.SendMessage("Dead");
            }

            if (!Shoot.GetComponent<Shoot>().enabled)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }

        if (SoundON)
        {
            GameController.SendMessage("SoundON");
        }

        if (SoundOFF)
        {
            GameController.SendMessage("SoundOFF");
        }

        if (Exit)
        {
            Application.Quit();
        }
    }
}
