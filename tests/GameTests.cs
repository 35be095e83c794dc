using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	public GameTests()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
	}

	private static GameLogic Logic => GameObject.Find("GameControl").GetComponent<GameLogic>();

	private static void Open(string scene)
	{
		Engine.Load(scene);
		Engine.Frame();
	}

	[Fact]
	public void MissionCountsDownStartsAndFailsOnAnEarlyFinish()
	{
		Open("city plane");
		Assert.Equal(GameLogic.enumGameState.Starting, Logic.gameState);
		Assert.Equal(4, Logic.ringsRemaining);
		Engine.Wait(4.9f);
		Assert.Equal(GameLogic.enumGameState.Starting, Logic.gameState);
		Engine.Wait(0.1f);
		Assert.Equal(GameLogic.enumGameState.Ingame, Logic.gameState);
		Engine.Enter("plane", "finish");
		Assert.Equal(GameLogic.enumGameState.Failed, Logic.gameState);
	}
}
