/*
 * A main menu that seeds default PlayerPrefs on the first run, including volume 0.5 and vehicle 1
 * owned and selected. It then applies the saved volume to this object's AudioSource and shows the
 * stored total score. Escape toggles the warning panel. While that panel is showing, play and
 * Moregames do nothing. resetGame wipes every preference and reruns Start, which seeds the
 * defaults again.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuBttn_Click : MonoBehaviour
{
    public const float DefaultVolumeLevel = 0.5f;
    public static int TotalScore;
    public GameObject warning_panel;

    public static string billingmessage;
    void Awake()
    {
    }

    void Start()
    {
        // A missing key never equals "True", so a fresh install or a reset runs the seeding block.
        string isLoginOnce = PlayerPrefs.GetString("_isLoginOnce");
        if (isLoginOnce != "True")
        {
            PlayerPrefs.SetString("_isLoginOnce", "True");
            PlayerPrefs.SetFloat("VolumeLevel", DefaultVolumeLevel);
            PlayerPrefs.SetString("AD", "True");
            PlayerPrefs.SetInt("Controller", 0);
            // Marking car1 owned and selected lets CarSelection and later scenes start with
            // vehicle 1 unlocked.
            PlayerPrefs.SetInt("car1", 1);
            PlayerPrefs.SetInt("car", 1);  
        }
            if(isLoginOnce == "True")
            {
                print(" isLoginOnce " + isLoginOnce);
                
            }
        Debug.Log("" + PlayerPrefs.GetFloat("VolumeLevel"));
        transform.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeLevel");
        transform.GetComponent<AudioSource>().enabled = true;
        TotalScore = PlayerPrefs.GetInt("TotalScore");
        GameObject.Find("ScoreText").GetComponent<Text>().text = "Score : " + TotalScore;
    }

    public void resetGame()
    {
        PlayerPrefs.DeleteAll();
        // PlayerPrefs.DeleteAll has removed _isLoginOnce, so this direct call reseeds the defaults
        // and refreshes the volume and score display.
        Start();
    }

    public void warning_cancel()
    {
        warning_panel.SetActive(false);
    }

    public void clickSound()
    {
    }

    public void Quit_app()
    {
        Application.Quit();
    }
    void Update()
    {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (warning_panel.activeSelf == false)
                {
                    warning_panel.SetActive(true);
                }
                else
                {
                    warning_panel.SetActive(false);
                }
            }
    }

    public void play()
    {
        // The warning panel acts as a modal, so menu actions are ignored while it is open.
        if (warning_panel.activeSelf == false)
        {
            Application.LoadLevel("Vehicleselect");
        }
    }

    public void Moregames()
    {
        if (warning_panel.activeSelf == false)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
        }
    }
}
