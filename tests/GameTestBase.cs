using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Globals is shared static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, and puts back the Globals that a test changes.
/// </summary>
public class GameTestBase : IDisposable
{
	private GameApp m_savedGameApp = Globals.gGameApp;
	private string m_savedLangPostfix = Globals.gLangPostfix;
	private Dictionary<string, int> m_savedSpendInLevelResources = Globals.gSpendInLevelResources;

	protected User StartGame()
	{
		new GameObject("GameApp").AddComponent<GameApp>();
		return Globals.gGameApp.User;
	}

	protected static void WinLevels(User user, int backId, int fromLevelId, int toLevelId)
	{
		if (!user.m_levelResults.ContainsKey(backId))
		{
			user.m_levelResults[backId] = new Dictionary<int, int>();
		}
		for (int levelId = fromLevelId; levelId <= toLevelId; levelId++)
		{
			user.m_levelResults[backId][levelId] = 3;
		}
	}

	public void Dispose()
	{
		Globals.gGameApp = m_savedGameApp;
		Globals.gLangPostfix = m_savedLangPostfix;
		Globals.gSpendInLevelResources = m_savedSpendInLevelResources;
	}
}
