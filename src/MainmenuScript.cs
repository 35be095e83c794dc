/*
 * Handles the main menu buttons. Start copies the stored environment number into the static Global
 * field. play resets it to 0 both in memory and in storage, then loads "SelectLevel". sound flips
 * the static GlovalScript.soundTurnOffFlag, and Update picks the sound button sprite from that
 * flag every frame. quit, home and no swap between Panel and panel2, and yes quits the
 * application.
 */
using PlaneParking;
using UnityEngine;

public class MainmenuScript : MonoBehaviour
{
    public GameObject Panel;

    public GameObject panel2;

    public UIButton soundbutton;

    private PlaneController plane;

    private int currentEnvironmentNum;

    private void Start()
    {
        currentEnvironmentNum = Global.getCurrentEnvironmentPrefabNum();
        Global.currentEnvironmentPrefabNum = currentEnvironmentNum;
    }

    private void Update()
    {
        // The pressed sprite marks sound on, that is, while the off flag is false.
        if (!GlovalScript.soundTurnOffFlag)
        {
            soundbutton.normalSprite = "btn_sound_pressed";
        }
        else
        {
            soundbutton.normalSprite = "btn_sound_normal";
        }
    }

    public void play()
    {
        currentEnvironmentNum = 0;
        Global.currentEnvironmentPrefabNum = currentEnvironmentNum;
        // Sets both the static value and the stored one, so the choice outlasts this session.
        Global.setCurrentEnvironmentPrefabNum(currentEnvironmentNum);
        Application.LoadLevel("SelectLevel");
    }

    /// <summary>
    /// Opens the store page in the system browser; more and Privacy do the same for the developer
    /// page and the policy page.
    /// </summary>
    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }

    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
    }

    public void Privacy()
    {
        Application.OpenURL("http://www.zendador.example/privacy-policy.php");
    }

    public void sound()
    {
        if (GlovalScript.soundTurnOffFlag)
        {
            GlovalScript.soundTurnOffFlag = false;
        }
        else
        {
            GlovalScript.soundTurnOffFlag = true;
        }
    }

    public void quit()
    {
        Panel.SetActive(value: false);
        panel2.SetActive(value: true);
    }

    public void home()
    {
        panel2.SetActive(value: false);
        Panel.SetActive(value: true);
    }

    public void yes_btn()
    {
        Application.Quit();
    }

    public void no_btn()
    {
        panel2.SetActive(value: false);
        Panel.SetActive(value: true);
    }
}
