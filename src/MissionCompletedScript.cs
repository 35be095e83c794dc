/*
 * Acts as the finish trigger: any collider that enters it ends the mission, with no check on which
 * object it is.
 */
using UnityEngine;

public class MissionCompletedScript : MonoBehaviour
{
    private GameLogic gamelogic;

    public Gui gui;

    private void Start()
    {
        gamelogic = GameObject.Find("GameControl").GetComponent<GameLogic>();
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider Plane_coll)
    {
        print("Plane detected!");
        // A count of 1 means only this ring remains: on the last level the whole game is won,
        // otherwise the level ends; arriving earlier fails the level.
        if (gamelogic.ringsRemaining == 1)
        {
            if (gamelogic.levelNo == gamelogic.maxLevelNo)
            {
                gamelogic.LevelEndWin();
            }
            else
            {
                gamelogic.LevelEnd();
            }
        }
        else
        {
            gamelogic.LevelFailed();
        }
    }
}
