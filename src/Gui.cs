/*
 * Draws the flight HUD and switches the mission panels according to GameLogic's state. FixedUpdate
 * adds to the mission timer and polls gameState on each physics step to show the win, failed or
 * all-levels panels. OnGUI draws the start countdown, the timer and waypoint labels, or the final
 * congratulation. The button handlers pause, resume, retry, advance or leave, toggling
 * Time.timeScale, AudioListener.pause, the altimeter and radar components, the touch controls and
 * hide_state, which gates the IMGUI labels. Start looks up objects named "GameControl" and
 * "plane", so both must exist in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gui : MonoBehaviour
{
    private GameLogic gameLogic;

    private GuiTextures textures;

    public GUISkin skin;

    public guialtimeter guigi;

    public RadarSystem radar;

    private Vector2 arrowPos = new Vector2(0f, 0f);

    private float rim = 128f;

    private float alpha = 1f;

    private float fadeTimer = 1f;

    public float arrowFadeDelay = 1f;

    private bool fadeIn = true;

    private bool showDir = false;

    private bool fadeing = false;

    private Texture2D arrow;

    private int currentActiveObject = 0;

    private int nextactiveobject = 0;

    public float touchButtonSize = 100f;

    public Rect touchLeftRect;

    public Rect touchRightRect;

    public Rect touchUpRect;

    public Rect touchDownRect;

    public Rect touchControlRestart;

    public Rect touchControlExit;

    public GameObject AIPlane;

    public GameObject gear;

    private GameObject go;

    public GameObject uipause;

    public GameObject uicamera;

    public GameObject mainarrow;

    private PlaneController planesound;

    /// <summary>
    /// Per-level time limit in seconds, indexed by gameLogic.levelNo, so it needs an entry for
    /// every level that can be played.
    /// </summary>
    public int[] StartTime;

    public string score;

    private string strLabel;

    /// <summary>
    /// Remaining whole seconds, written by GetTimeString and read by InGame to start the warning
    /// and the time-over failure.
    /// </summary>
    public int secs;

    // Elapsed time
    private float elapsedTime;

    private float allowedSecs;

    /// <summary>
    /// While true, GetTimeString recomputes secs; it is cleared at time over so that secs stays at
    /// 0.
    /// </summary>
    public bool flag;

    public int sec;

    public GameObject PausePanel;

    public GameObject congratulationMenu;

    public GameObject ExitPanel;

    public GameObject FailedPanel;

    public GameObject camera;

    /// <summary>
    /// Gates the countdown, timer and waypoint labels; pause, failure and the end of the game set
    /// it false.
    /// </summary>
    public bool hide_state = true;

    private float GuiLabelWidth;
    private float GuiLabelHeight;

    public GUIText timeCount;

    public GUIText Notify_str;
    /// <summary>
    /// Cameras cycled by camera_button; only the one at currentActiveObject is left active.
    /// </summary>
    public GameObject[] _camera_obj;

    private int currentActive = 0;

    /// <summary>
    /// Seconds into the "CHANGE GEAR!" fade, capped at 5 by InGame.
    /// </summary>
    public float ShowTime = 0f;

    /// <summary>
    /// Seconds into the time warning fade, also capped at 5.
    /// </summary>
    public float timeupShow = 0f;

    public float timeoverShow = 0f;

    public GameObject Touch_control;

    //<---------------All Level finish Panel------------->

    public GameObject uimissionall;

    private int aa = 0;

    public GUIText EngineStarting;

    public GUIText UPtext;

    public float mainmenu_time;

    private void Start()
    {
        // GameObject.Find returns null when no object has that name, so a missing object makes
        // these GetComponent calls throw.
        gameLogic = GameObject.Find("GameControl").GetComponent<GameLogic>();
        textures = GetComponent<GuiTextures>();
        go = GameObject.Find("plane");
        planesound = go.GetComponent<PlaneController>();
        // Up and down sit at the bottom left, left and right at the bottom right, all 1.5 button
        // sizes above the bottom edge; with size 100 on 800×480, y is 330, up is at x 50, down at
        // 200, left at 500 and right at 650.
        touchUpRect = new Rect(touchButtonSize / 2f, Screen.height - touchButtonSize * 1.5f, touchButtonSize, touchButtonSize);
        touchDownRect = new Rect(touchButtonSize * 2f, Screen.height - touchButtonSize * 1.5f, touchButtonSize, touchButtonSize);
        touchLeftRect = new Rect(Screen.width - touchButtonSize * 3f, Screen.height - touchButtonSize * 1.5f, touchButtonSize, touchButtonSize);
        touchRightRect = new Rect(Screen.width - touchButtonSize * 1.5f, Screen.height - touchButtonSize * 1.5f, touchButtonSize, touchButtonSize);
        touchControlRestart = new Rect(Screen.width - 120f, 20f, 80f, 40f);
        touchControlExit = new Rect(Screen.width / 2 - 450f, 20f, 80f, 40f);
        PausePanel.SetActive(value: false);
        congratulationMenu.SetActive(value: false);
        ExitPanel.SetActive(value: false);
        FailedPanel.SetActive(value: false);
        uimissionall.SetActive(value: false);
        GuiLabelWidth = Screen.width / 800;
        GuiLabelHeight = Screen.height / 480;
        mainmenu_time = 0f;
    }

    private void OnEnable()
    {
        currentActive = 0;
    }

    private void FixedUpdate()
    {
        // FixedUpdate does not run while Time.timeScale is 0, so pausing or the time-over freeze
        // also stops this timer.
        elapsedTime += Time.fixedDeltaTime;
        // Holding Escape keeps calling the pause handler, but after the first call timeScale is 0,
        // so FixedUpdate and all of these checks stop until resume.
        if (Input.GetKey(KeyCode.Escape))
        {
            pauseButtonPress();
        }
        // Runs on every fixed step while the state stays Win, so SoundTime is called again on each
        // step.
        if (gameLogic.gameState == GameLogic.enumGameState.Win)
        {
            uipause.SetActive(value: true);
            AudioListener.pause = true;
            guigi.enabled = false;
            radar.enabled = false;
            Touch_control.SetActive(value: false);
            congratulationMenu.SetActive(value: true);
            SoundTime();
        }
        else
        {
            congratulationMenu.SetActive(value: false);
        }
        // Each fixed step in Failed schedules another SoundTime 1.5 s later; retry and No drop the
        // pending ones with CancelInvoke. The failed panel is hidden only once the state leaves
        // Failed.
        if (gameLogic.gameState == GameLogic.enumGameState.Failed)
        {
            uipause.SetActive(value: false);
            guigi.enabled = false;
            radar.enabled = false;
            hide_state = false;
            gameLogic.ControlsHide(hideShow: true);
            Invoke("SoundTime", 1.5f);
        }
        else
        {
            FailedPanel.SetActive(value: false);
        }
        if (gameLogic.gameState == GameLogic.enumGameState.EndWin)
        {
            print("end");
            uimissionall.SetActive(value: true);
            guigi.enabled = false;
            radar.enabled = false;
            Touch_control.SetActive(value: false);
            gear.SetActive(value: false);
            uipause.SetActive(value: false);
            uicamera.SetActive(value: false);
            hide_state = false;
            AudioListener.pause = true;
        }
    }

    /// <summary>
    /// Sets the value that FixedUpdate adds to and that GetTimeString subtracts from the allowed
    /// time.
    /// </summary>
    public void setElapseTime(float value)
    {
        elapsedTime = value;
    }

    private void Update()
    {
    }

    /// <summary>
    /// Win and Failed draw nothing here; their panels come from FixedUpdate.
    /// </summary>
    private void OnGUI()
    {
        GUI.skin = skin;
        if (gameLogic.gameState == GameLogic.enumGameState.Starting)
        {
            Starting();
        }
        else if (gameLogic.gameState == GameLogic.enumGameState.Ingame)
        {
            InGame();
        }
        else if (gameLogic.gameState == GameLogic.enumGameState.EndWin)
        {
            EndWin();
        }
    }

    private void Starting()
    {
        if (hide_state)
        {
            // Truncates toward zero: startTime 13.0 and fixedTime 10.4 give 2. sec stays 0 from 1
            // s before startTime to 1 s after it, and the label then reads "MISSION" with the
            // 1-based level number.
            sec = (int)(gameLogic.startTime - Time.fixedTime);
            string text = "MISSION " + (gameLogic.levelNo + 1);
            if (sec != 0)
            {
                text = sec.ToString();
            }
            GUI.Label(new Rect(Screen.width / 2f - 250f, Screen.height / 4f - 50f, 600f, 300f), text);
        }
    }

    private void InGame()
    {
        ElapsedTime();
        // Alpha rises with the elapsed time for 3 s, then falls as 4.8 − t, reaching −0.2 at 5 s;
        // for example, at t = 4 the alpha is 0.8. At exactly 3 s neither branch runs and the alpha
        // holds.
        if (secs <= 10 && timeupShow < 5f)
        {
            timeupShow += Time.deltaTime;
            if (timeupShow < 3f)
            {
                Notify_str.color = new Color(Notify_str.color.r, Notify_str.color.g, Notify_str.color.b, timeupShow);
            }
            else if (timeupShow > 3f && timeupShow < 5f)
            {
                Notify_str.color = new Color(Notify_str.color.r, Notify_str.color.g, Notify_str.color.b, 5f - timeupShow - 0.2f);
            }
            Notify_str.text = "Time`s Up, Quick!";
        }
        // secs first reaches 0 when fewer than 1 allowed second remains. Clearing flag freezes it
        // there, so this branch runs again on each OnGUI call while the state stays Ingame. limit
        // freezes time 2 s later.
        if (secs == 0)
        {
            flag = false;
            GetTimeString(0f);
            Notify_str.text = string.Empty;
            timeCount.text = "TIME OVER!";
            planesound.engineAudioSource.clip = null;
            gameLogic.LevelFailed();
            Invoke("limit", 2f);
        }
        // Same 5 s fade as the time warning, started with each mission; retry, next and
        // declining to exit reset ShowTime to 0.
        if (ShowTime < 5f)
        {
            ShowTime += Time.deltaTime;
            if (ShowTime < 3f)
            {
                EngineStarting.color = new Color(EngineStarting.color.r, EngineStarting.color.g, EngineStarting.color.b, ShowTime);
            }
            else if (ShowTime > 3f && ShowTime < 5f)
            {
                EngineStarting.color = new Color(EngineStarting.color.r, EngineStarting.color.g, EngineStarting.color.b, 5f - ShowTime - 0.2f);
            }
            EngineStarting.text = "CHANGE GEAR!";
        }
    }

    private void ElapsedTime()
    {
        // Allows 5 s more than the limit shown; with StartTime 60 the count starts at 65 and the
        // label reads "[Time: 65/60s]".
        allowedSecs = StartTime[gameLogic.levelNo] + 5;
        strLabel = GetTimeString(allowedSecs);
        if (hide_state)
        {
            GUI.Label(new Rect(Screen.width / 2f + 130f, 30f, 100f, 24f), "[Time: " + strLabel + "/" + StartTime[gameLogic.levelNo] + "s]", GUI.skin.customStyles[2]);
            // Shows ringsRemaining − 1 because MissionCompletedScript treats a count of 1 as every
            // waypoint passed, so the label reads 0 at that point.
            GUI.Label(new Rect(Screen.width / 2f - 250f, 30f, 100f, 24f), "[WayPoints: " + (gameLogic.ringsRemaining - 1) + " ]", GUI.skin.customStyles[2]);
        }
    }

    /// <summary>
    /// secs is recomputed only while flag is true; otherwise its last value is returned.
    /// </summary>
    private string GetTimeString(float totalSecs)
    {
        if (flag)
        {
            // With totalSecs 65 and elapsedTime 12.7 this gives (int)52.3 = 52.
            secs = (int)(totalSecs - elapsedTime);
        }
        return secs.ToString();
    }

    private void Fail()
    {
        Debug.Log("score =" + score);
    }

    /// <summary>
    /// Draws a Game Over label and a button that loads the "mainmenu" scene.
    /// </summary>
    private void End()
    {
        GUI.Label(new Rect(Screen.width / 2f - 200f, Screen.height / 4f - 50f, 400f, 100f), "Game Over!");
        if (GUI.Button(new Rect(Screen.width / 2f - 128f, Screen.height / 2f + 88f, 256f, 40f), "Main menu"))
        {
            Application.LoadLevel("mainmenu");
        }
    }

    private void EndWin()
    {
        // A 256-pixel square centred on screen, with both labels drawn over it in custom style 0.
        GUI.DrawTexture(new Rect(Screen.width / 2f - 128f, Screen.height / 2f - 128f, 256f, 256f), textures.statTexture);
        GUI.Label(new Rect(Screen.width / 2f - 128f, Screen.height / 2f - 40f, 256f, 20f), "Congratulations!", GUI.skin.customStyles[0]);
        GUI.Label(new Rect(Screen.width / 2f - 128f, Screen.height / 2f - 2f, 256f, 20f), "All levels complete", GUI.skin.customStyles[0]);
    }

    public void pauseButtonPress()
    {
        // With timeScale 0, FixedUpdate and its timer halt; resumeButton undoes each of these
        // steps.
        Time.timeScale = 0f;
        PausePanel.SetActive(value: true);
        guigi.enabled = false;
        radar.enabled = false;
        Touch_control.SetActive(value: false);
        hide_state = false;
        planesound.engineAudioSource.Stop();
        AudioListener.pause = true;
    }

    public void resumeButton()
    {
        AudioListener.pause = false;
        PausePanel.SetActive(value: false);
        guigi.enabled = true;
        radar.enabled = true;
        Touch_control.SetActive(value: true);
        hide_state = true;
        Time.timeScale = 1f;
        planesound.engineAudioSource.Play();
    }

    public void MainMenuButtonPress()
    {
        // timeScale and the listener's pause are global and survive a scene load, so both must be
        // reset before leaving a paused game.
        Time.timeScale = 1f;
        AudioListener.pause = false;
        Application.LoadLevel("Main");
    }

    /// <summary>
    /// Swaps the pause panel for the exit confirmation; timeScale stays 0 until Yes_Button or
    /// No_Button.
    /// </summary>
    public void quitButtonPress()
    {
        PausePanel.SetActive(value: false);
        ExitPanel.SetActive(value: true);
    }

    /// <summary>
    /// Does the same as MainMenuButtonPress: it resets the global pause state before loading
    /// "Main".
    /// </summary>
    public void Yes_Button()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        Application.LoadLevel("Main");
    }

    public void No_Button()
    {
        // Declining to exit restarts the level rather than resuming it, dropping calls still
        // pending from a failure.
        CancelInvoke();
        gameLogic.RestartLevel();
        ExitPanel.SetActive(value: false);
        ShowTime = 0f;
        timeupShow = 0f;
        guigi.enabled = true;
        radar.enabled = true;
        timeCount.text = string.Empty;
        Notify_str.text = string.Empty;
        planesound.UPtext.text = string.Empty;
        planesound.ringNotify.text = string.Empty;
        Touch_control.SetActive(value: true);
        Time.timeScale = 1f;
        AudioListener.pause = false;
        hide_state = true;
        planesound.engineAudioSource.Play();
    }

    /// <summary>
    /// Leaves the congratulation panel to FixedUpdate, which hides it once the state is no longer
    /// Win.
    /// </summary>
    public void congButtonPress()
    {
        gameLogic.NextLevel();
        planesound.engineAudioSource.Play();
        AudioListener.pause = false;
    }

    public void retryButtonPress()
    {
        // Calls still pending from the failure are dropped first. The controls come back only
        // after 1.5 s, in retryTime; engine volume restarts at 0.
        CancelInvoke();
        timeCount.text = string.Empty;
        Notify_str.text = string.Empty;
        EngineStarting.text = string.Empty;
        gameLogic.RestartLevel();
        PausePanel.SetActive(value: false);
        ShowTime = 0f;
        timeupShow = 0f;
        timeoverShow = 0f;
        Time.timeScale = 1f;
        planesound.UPtext.text = string.Empty;
        planesound.ringNotify.text = string.Empty;
        Invoke("retryTime", 1.5f);
        planesound.engineAudioSource.volume = 0f;
        planesound.engineAudioSource.pitch = 1f;
        AudioListener.pause = false;
    }

    /// <summary>
    /// Clears the warning timers and texts and resets engine volume to 0 and pitch to 1 before
    /// GameLogic moves to the next level.
    /// </summary>
    public void NextButton()
    {
        congratulationMenu.SetActive(value: false);
        guigi.enabled = true;
        radar.enabled = true;
        ShowTime = 0f;
        timeupShow = 0f;
        timeoverShow = 0f;
        Notify_str.text = string.Empty;
        timeCount.text = string.Empty;
        gameLogic.ControlsHide(hideShow: false);
        gameLogic.NextLevel();
        planesound.engineAudioSource.volume = 0f;
        planesound.engineAudioSource.pitch = 1f;
        AudioListener.pause = false;
    }

    /// <summary>
    /// Runs 1.5 s after retryButtonPress to bring the failed panel down and the controls, radar and
    /// engine sound back.
    /// </summary>
    private void retryTime()
    {
        FailedPanel.SetActive(value: false);
        Touch_control.SetActive(value: true);
        guigi.enabled = true;
        radar.enabled = true;
        hide_state = true;
        planesound.engineAudioSource.Play();
    }

    /// <summary>
    /// Scheduled from FixedUpdate while the state is Failed; it stops the engine, shows the failed
    /// panel and clears the engine clip.
    /// </summary>
    private void SoundTime()
    {
        planesound.engineAudioSource.Stop();
        FailedPanel.SetActive(value: true);
        planesound.engineAudioSource.clip = null;
    }

    /// <summary>
    /// Called 2 s after time over. It freezes the game until retry sets timeScale back to 1.
    /// </summary>
    private void limit()
    {
        Time.timeScale = 0f;
    }

    public void camera_button()
    {
        // Wraps around: with 3 cameras and the current index 2, the next index is 0. An empty
        // array gives 0 and the loop does nothing.
        nextactiveobject = ((currentActiveObject + 1 < _camera_obj.Length) ? (currentActiveObject + 1) : 0);
        for (int i = 0; i < _camera_obj.Length; i++)
        {
            _camera_obj[i].SetActive(i == nextactiveobject);
        }
        currentActiveObject = nextactiveobject;
        // The main arrow is hidden only while the camera at index 1 is active.
        if (nextactiveobject == 1)
        {
            mainarrow.SetActive(value: false);
        }
        else
        {
            mainarrow.SetActive(value: true);
        }
    }
}
