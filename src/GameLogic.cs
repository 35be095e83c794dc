using UnityEngine;

/// <summary>
/// Runs the missions: which level is active, how many of its rings are left and the game state that
/// Gui polls. levelNo is zero-based and kept under "LevelNo" in PlayerPrefs.
/// </summary>
public class GameLogic : MonoBehaviour
{
    public enum enumGameState
    {
        Starting,
        Ingame,
        Win,
        Failed,
        EndWin
    }

    public enumGameState gameState;

    public int levelNo;

    public int maxLevelNo;

    public int ringsRemaining;

    public float startTime;

    // One root per mission; its children are its rings and its finish.
    public GameObject[] levels;

    public GameObject controls;

    public Gui gui;

    private void Start()
    {
        levelNo = PlayerPrefs.GetInt("LevelNo");
        RestartLevel();
    }

    private void FixedUpdate()
    {
        if (gameState == enumGameState.Starting && Time.fixedTime >= startTime)
        {
            gameState = enumGameState.Ingame;
        }
    }

    public void RestartLevel()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].SetActive(i == levelNo);
        }
        Transform level = levels[levelNo].transform;
        for (int i = 0; i < level.childCount; i++)
        {
            level.GetChild(i).gameObject.SetActive(value: true);
        }
        // The finish counts too, so exactly 1 left means every ring is flown through.
        ringsRemaining = level.childCount;
        gui.setElapseTime(0f);
        gui.flag = true;
        // Gui counts down the 5 s before the mission starts and allows StartTime + 5 in all.
        startTime = Time.fixedTime + 5f;
        gameState = enumGameState.Starting;
    }

    public void NextLevel()
    {
        levelNo++;
        PlayerPrefs.SetInt("LevelNo", levelNo);
        RestartLevel();
    }

    public void LevelFailed()
    {
        gameState = enumGameState.Failed;
    }

    public void LevelEnd()
    {
        gameState = enumGameState.Win;
    }

    public void LevelEndWin()
    {
        gameState = enumGameState.EndWin;
    }

    public void ControlsHide(bool hideShow)
    {
        controls.SetActive(!hideShow);
    }
}
