using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void MissionCountsDownStartsAndFailsOnAnEarlyFinish()
    {
        Engine.Register("mission", () =>
        {
            GameLogic logic = new GameObject("GameControl").AddComponent<GameLogic>();
            logic.gui = new GameObject("HUD").AddComponent<Gui>();
            logic.gui.enabled = false;
            logic.controls = new GameObject("TouchControls");
            GameObject level = new GameObject("Mission1");
            new GameObject("ring1").transform.parent = level.transform;
            GameObject finish = new GameObject("finish");
            finish.transform.parent = level.transform;
            finish.AddComponent<Collider>();
            finish.AddComponent<MissionCompletedScript>();
            logic.levels = new[] { level };
            GameObject plane = new GameObject("plane");
            plane.AddComponent<Collider>();
            plane.AddComponent<PlaneController>();
        });
        PlayerPrefs.DeleteAll();
        Engine.Load("mission");
        Engine.Frame();
        GameLogic logic = GameObject.Find("GameControl").GetComponent<GameLogic>();
        Assert.Equal(GameLogic.enumGameState.Starting, logic.gameState);
        Assert.Equal(2, logic.ringsRemaining);
        Engine.Wait(4.9f);
        Assert.Equal(GameLogic.enumGameState.Starting, logic.gameState);
        Engine.Wait(0.1f);
        Assert.Equal(GameLogic.enumGameState.Ingame, logic.gameState);
        Engine.Enter("plane", "finish");
        Assert.Equal(GameLogic.enumGameState.Failed, logic.gameState);
    }
}
