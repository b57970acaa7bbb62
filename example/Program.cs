using System;
using UnityEngine;

// The engine's part: loading the first scene creates the GameObject "GameApp" with GameApp on it.
new GameObject("GameApp").AddComponent<GameApp>();

// Then, as the game's screens would:
Console.WriteLine(Globals.gGameApp.TextManager.GetGameText(2));

GameTask task = new GameTask();
task.Init(GameTaskType.USE_BOMB_BOOSTER, 1);
foreach (string suit in Globals.gAvailableSuits)
{
	task.CardWasCollected("jack", suit);
	task.CardWasCollected("2", suit);
}

// GetProgress leaves out the cards collected since the bar last moved, so that it can animate to them.
Console.WriteLine("Progress: " + task.GetProgress() + ", then " + task.m_have + " of " + task.m_need + " once the bar has moved");
Console.WriteLine("Saved task: " + task.GetSerializeStr());
