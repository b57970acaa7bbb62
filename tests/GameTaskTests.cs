/*
 * Drives GameTask through the profile that GameTestBase.StartGame creates and WinLevels fills,
 * since availability and unlocking read the User reached through Globals.gGameApp. Init is run
 * many times because it picks the next type at random, so the tests assert on the set of picked
 * types rather than on one pick. The counting tests build tasks directly with m_type and m_need
 * set, which needs no started game. Progress, saving and the icon are checked by their exact
 * outputs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameTaskTests : GameTestBase
{
	private static readonly List<GameTaskType> Boosters = new List<GameTaskType>() {
		GameTaskType.USE_BOMB_BOOSTER, GameTaskType.USE_JOCKER_BOOSTER, GameTaskType.USE_MIXCARDS_BOOSTER, GameTaskType.USE_REMOVECARDS_BOOSTER,
		GameTaskType.USE_REPLACECARDS_BOOSTER, GameTaskType.USE_ROCKET_BOOSTER, GameTaskType.USE_SHOWCARDS_BOOSTER
	};
	private static readonly string[] BoosterNames = { "booster_bomb", "booster_jokers", "mix_cards", "remove_cards", "replace_cards", "booster_rocket", "show_cards" };

	/// <summary>
	/// Gives every booster name 25, which is enough for a booster task to be offered; the bomb test
	/// below shows that 24 is not.
	/// </summary>
	private User StartGameWithBoosters()
	{
		User user = StartGame();
		foreach (string name in BoosterNames)
		{
			user.m_abilities[name] = 25;
		}
		return user;
	}

	/// <summary>
	/// Each row gives, for one difficulty, the hours, coins and need for each collect type; for
	/// example, difficulty 2 lasts 4 × 3600 = 14400 seconds and pays 10 coins. Booster tasks ignore
	/// the difficulty: they need 5, pay 20 and last 2 hours.
	/// </summary>
	[Theory]
	[InlineData(1, 2, 5, 50, 100, 70, 30, 10)]
	[InlineData(2, 4, 10, 100, 200, 140, 60, 15)]
	[InlineData(3, 8, 20, 200, 400, 280, 120, 25)]
	public void InitPicksAnotherTypeAndSetsItsTier(int difficulty, int hours, int coins, int oneSuit, int twoSuits, int lowCards, int highCards, int stars)
	{
		StartGameWithBoosters();
		Dictionary<GameTaskType, int> needs = new Dictionary<GameTaskType, int>() {
			{ GameTaskType.COLLECT_SUIT_DIAMONDS, oneSuit }, { GameTaskType.COLLECT_SUIT_HEARTS, oneSuit }, { GameTaskType.COLLECT_SUIT_SPADES, oneSuit },
			{ GameTaskType.COLLECT_SUIT_HEARTS_DIAMONDS, twoSuits }, { GameTaskType.COLLECT_SUIT_SPADES_CLUBS, twoSuits },
			{ GameTaskType.COLLECT_LOW_CARDS, lowCards }, { GameTaskType.COLLECT_HIGHT_CARDS, highCards }, { GameTaskType.COLLECT_STARS, stars }
		};
		HashSet<GameTaskType> picked = new HashSet<GameTaskType>();
		// The previous type COLLECT_SUIT_CLUBS must never be picked, because needs has no entry
		// for it and the lookup would throw. The other 8 collect types and the 7 boosters make up
		// the 15, and 400 draws make it unlikely that any of them is missed.
		for (int i = 0; i < 400; i++)
		{
			GameTask task = new GameTask();
			task.Init(GameTaskType.COLLECT_SUIT_CLUBS, difficulty);
			picked.Add(task.m_type);
			bool booster = Boosters.Contains(task.m_type);
			Assert.Equal(booster ? 5 : needs[task.m_type], task.m_need);
			Assert.Equal(booster ? 20 : coins, task.m_coinsReward);
			Assert.Equal(booster ? 2 * 3600 : hours * 3600, task.m_activeTimeLeft);
			Assert.Equal(difficulty, task.m_difficulty);
		}
		Assert.Equal(15, picked.Count);
	}

	[Fact]
	public void InitOffersNoBoosterAfterABoosterTask()
	{
		StartGameWithBoosters();
		// After a booster task, none of the 200 picks is a booster, even though every booster
		// count is high enough.
		for (int i = 0; i < 200; i++)
		{
			GameTask task = new GameTask();
			task.Init(GameTaskType.USE_ROCKET_BOOSTER, 1);
			Assert.DoesNotContain(task.m_type, Boosters);
		}
	}

	[Fact]
	public void BoosterTaskNeedsTwentyFiveLessWhatWasSpentInTheLevel()
	{
		User user = StartGame();
		GameTask task = new GameTask();
		// With no booster_bomb entry the count is 0.
		Assert.False(task.IsTaskTypeAvailable(GameTaskType.USE_BOMB_BOOSTER));

		user.m_abilities["booster_bomb"] = 25;
		Assert.True(task.IsTaskTypeAvailable(GameTaskType.USE_BOMB_BOOSTER));

		// 25 owned less 1 spent in the level leaves 24, and the task is no longer offered.
		Globals.gSpendInLevelResources = new Dictionary<string, int>() { { "booster_bomb", 1 } };
		Assert.False(task.IsTaskTypeAvailable(GameTaskType.USE_BOMB_BOOSTER));
	}

	[Fact]
	public void StarsTaskIsLeftOutPastHalfOfTheLastLocation()
	{
		User user = StartGame();
		GameTask task = new GameTask();
		Assert.True(task.IsTaskTypeAvailable(GameTaskType.COLLECT_STARS));

		// Wins levels 1 to 20 of every location except the last two.
		for (int backId = 1; backId < Globals.gMapBacksCount - 1; backId++)
		{
			WinLevels(user, backId, 20, 20);
		}
		WinLevels(user, Globals.gMapBacksCount - 1, 1, 19);
		Assert.True(task.IsTaskTypeAvailable(GameTaskType.COLLECT_STARS));

		WinLevels(user, Globals.gMapBacksCount - 1, 20, 20);
		WinLevels(user, Globals.gMapBacksCount, 1, 9);
		Assert.True(task.IsTaskTypeAvailable(GameTaskType.COLLECT_STARS));

		// The stars task stays available up to level 9 of the last location and disappears once
		// level 10 is won.
		WinLevels(user, Globals.gMapBacksCount, 10, 10);
		Assert.False(task.IsTaskTypeAvailable(GameTaskType.COLLECT_STARS));

		WinLevels(user, Globals.gMapBacksCount, 11, 20);
		Assert.Equal(Globals.gMapBacksCount, CommonFunctions.GetMaxAvailableBackId());
		Assert.False(task.IsTaskTypeAvailable(GameTaskType.COLLECT_STARS));
	}

	[Theory]
	[InlineData(GameTaskType.COLLECT_SUIT_CLUBS, 13)]
	[InlineData(GameTaskType.COLLECT_SUIT_DIAMONDS, 13)]
	[InlineData(GameTaskType.COLLECT_SUIT_HEARTS, 13)]
	[InlineData(GameTaskType.COLLECT_SUIT_SPADES, 13)]
	[InlineData(GameTaskType.COLLECT_SUIT_HEARTS_DIAMONDS, 26)]
	[InlineData(GameTaskType.COLLECT_SUIT_SPADES_CLUBS, 26)]
	[InlineData(GameTaskType.COLLECT_HIGHT_CARDS, 16)]
	[InlineData(GameTaskType.COLLECT_LOW_CARDS, 36)]
	[InlineData(GameTaskType.COLLECT_STARS, 0)]
	[InlineData(GameTaskType.USE_BOMB_BOOSTER, 0)]
	public void CardsCountTowardTheirTask(GameTaskType type, int expected)
	{
		// A need of 100 keeps the task from completing during the 52 cards, so every matching card
		// is counted: 13 per suit, 26 for two suits, 4 high and 9 low cards per suit, and none for
		// the stars or booster types.
		GameTask task = new GameTask() { m_type = type, m_need = 100 };
		foreach (string suit in Globals.gAvailableSuits)
		{
			foreach (string cardName in Globals.gAvailableCardNames)
			{
				task.CardWasCollected(cardName, suit);
			}
		}
		Assert.Equal(expected, task.m_have);
		Assert.Equal(expected, task.m_collectedLastTime);
	}

	[Fact]
	public void StarsAndBoostersCountOnlyForTheirTask()
	{
		// A booster action reported as COLLECT_STARS adds 1 to a stars task, so 1 + 3 = 4. The
		// bomb task counts only its own booster, giving 1.
		GameTask stars = new GameTask() { m_type = GameTaskType.COLLECT_STARS, m_need = 10 };
		stars.WasMakedBoosterAction(GameTaskType.COLLECT_STARS);
		stars.WasEarnedStars(3);
		Assert.Equal(4, stars.m_have);

		GameTask bomb = new GameTask() { m_type = GameTaskType.USE_BOMB_BOOSTER, m_need = 5 };
		bomb.WasEarnedStars(3);
		bomb.WasMakedBoosterAction(GameTaskType.USE_ROCKET_BOOSTER);
		bomb.WasMakedBoosterAction(GameTaskType.USE_BOMB_BOOSTER);
		Assert.Equal(1, bomb.m_have);
	}

	[Fact]
	public void NothingCountsOnceCompleteOrTimeIsUp()
	{
		// The first 3 stars already meet the need of 2, so the second call is ignored and m_have
		// stays 3.
		GameTask task = new GameTask() { m_type = GameTaskType.COLLECT_STARS, m_need = 2 };
		task.WasEarnedStars(3);
		task.WasEarnedStars(3);
		Assert.True(task.IsTaskComplete());
		Assert.Equal(3, task.m_have);

		// At 0 seconds left IsTimeLeft returns true, and from then on neither boosters nor cards
		// are counted.
		GameTask late = new GameTask() { m_type = GameTaskType.USE_BOMB_BOOSTER, m_need = 5, m_activeTimeLeft = 0 };
		late.WasMakedBoosterAction(GameTaskType.USE_BOMB_BOOSTER);
		Assert.True(late.IsTimeLeft());
		Assert.Equal(0, late.m_have);

		late.m_type = GameTaskType.COLLECT_SUIT_CLUBS;
		late.CardWasCollected("ace", "clubs");
		Assert.Equal(0, late.m_have);
	}

	[Fact]
	public void ProgressLeavesOutTheLastCollectedAndStopsAtOne()
	{
		// (40 − 10) / 50 = 0.6. With 80, (80 − 10) / 50 = 1.4, which is capped at 1.
		GameTask task = new GameTask() { m_have = 40, m_collectedLastTime = 10, m_need = 50 };
		Assert.Equal(0.6f, task.GetProgress(), 5);
		task.m_have = 80;
		Assert.Equal(1.0f, task.GetProgress());
	}

	[Fact]
	public void SavedTaskLoadsBack()
	{
		foreach (GameTaskType type in Enum.GetValues<GameTaskType>())
		{
			// The type code comes first, then difficulty, have, need, coins and seconds joined by
			// "_"; 7199.6 seconds is saved as 7199, truncated rather than rounded.
			GameTask task = new GameTask() { m_type = type, m_difficulty = 2, m_have = 3, m_need = 100, m_coinsReward = 10, m_activeTimeLeft = 7199.6f };
			GameTask loaded = new GameTask();
			Assert.True(loaded.LoadFromSerializedString(task.GetSerializeStr()));
			Assert.Equal(type, loaded.m_type);
			Assert.Equal("2_3_100_10_7199", loaded.GetSerializeStr().Substring(GameTask.GetTaskTypeStrByType(type).Length + 1));
		}
		// A string with five fields, one fewer than GetSerializeStr writes, is refused.
		Assert.False(new GameTask().LoadFromSerializedString("csh_1_0_50_5"));
	}

	[Fact]
	public void IconShowsTheSpriteOfTheTaskCode()
	{
		StartGame();
		// ApplayTaskToIcon looks for the child named "icon" under the button it is given and sets
		// that child's Image sprite to the sprite named after the task's type code.
		GameObject button = new GameObject("task_button");
		GameObject icon = new GameObject("icon");
		icon.transform.SetParent(button.transform);
		UnityEngine.UI.Image image = icon.AddComponent<UnityEngine.UI.Image>();
		foreach (GameTaskType type in Enum.GetValues<GameTaskType>())
		{
			new GameTask() { m_type = type }.ApplayTaskToIcon(button);
			Assert.Equal(GameTask.GetTaskTypeStrByType(type), image.sprite.name);
		}
	}

	[Fact]
	public void TasksUnlockWithLevelTenOfLocationTwo()
	{
		User user = StartGame();
		// Winning level 2 of location 10 does not enable tasks; winning level 10 of location 2
		// does.
		WinLevels(user, 10, 2, 2);
		Assert.False(GameTask.IsGameTaskShouldBeEnabled());

		WinLevels(user, 2, 10, 10);
		Assert.True(GameTask.IsGameTaskShouldBeEnabled());
	}
}
