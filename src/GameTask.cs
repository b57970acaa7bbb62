/*
 * Models one timed player task: a type picked at random by Init, a target count m_need, progress
 * m_have, a coin reward and a countdown in seconds. Gameplay events come in through
 * CardWasCollected, WasEarnedStars and WasMakedBoosterAction. Each adds progress only when the
 * event matches m_type and the task is neither expired nor complete. GetSerializeStr and
 * LoadFromSerializedString round-trip the state through an underscore-separated string that starts
 * with a short type code from GetTaskTypeStrByType, read back by GetTaskTypeByStr.
 * ApplayTaskToIcon and GetProgress feed the display.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameTask
{
	public GameTaskType m_type;
	public int m_need;
	public int m_have;
	/// <summary>
	/// Countdown in seconds. Init overwrites it per difficulty, and the saved string keeps only its
	/// whole-second part.
	/// </summary>
	public float m_activeTimeLeft = 3600;
	public int m_difficulty = 1;
	public int m_coinsReward = 1;
	/// <summary>
	/// Grows in step with m_have on every counted event. GetProgress subtracts it. GetSerializeStr
	/// does not write it, so a loaded task keeps the value this object already held.
	/// </summary>
	public int m_collectedLastTime = 0;
	public bool m_buttonWasCreatedDownOfOfferButton = false;

	public GameTask()
	{
		
	}

	/// <summary>
	/// With m_need of 0 a fresh task already counts as complete.
	/// </summary>
	public bool IsTaskComplete()
	{
		if (m_have >= m_need)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns true when the countdown has reached zero or below, that is, the task has expired.
	/// All three progress methods check it first and stop counting.
	/// </summary>
	public bool IsTimeLeft()
	{
		if (m_activeTimeLeft <= 0)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Adds exactly one, and only when boosterType equals m_type. Any other type passed in is
	/// ignored.
	/// </summary>
	public void WasMakedBoosterAction(GameTaskType boosterType)
	{
		if (IsTimeLeft())
		{
			return;
		}

		if (IsTaskComplete())
		{
			return;
		}

		if (m_type == boosterType)
		{
			m_have += 1;
			m_collectedLastTime += 1;
		}
	}

	/// <summary>
	/// Adds the whole starsCount at once, so m_have can pass m_need. For example, need 10, have 9
	/// and 3 stars gives 12.
	/// </summary>
	public void WasEarnedStars(int starsCount)
	{
		if (IsTimeLeft())
		{
			return;
		}

		if (IsTaskComplete())
		{
			return;
		}
		
		if (m_type == GameTaskType.COLLECT_STARS)
		{
			m_have += starsCount;
			m_collectedLastTime += starsCount;
		}
	}

	/// <summary>
	/// Expects exactly six tokens: code, difficulty, have, need, reward, seconds. None of the type
	/// codes contain '_', so the split is unambiguous.
	/// </summary>
	public bool LoadFromSerializedString(string str)
	{
		string[] tokens = str.Split('_');
		if (tokens.Length == 6)
		{
			m_type = GetTaskTypeByStr(tokens[0]);
			// Int32.TryParse writes 0 into the field when a token is not a whole number.
			CommonFunctions.myassert(Int32.TryParse(tokens[1], out m_difficulty), string.Empty);
			CommonFunctions.myassert(Int32.TryParse(tokens[2], out m_have), string.Empty);
			CommonFunctions.myassert(Int32.TryParse(tokens[3], out m_need), string.Empty);
			CommonFunctions.myassert(Int32.TryParse(tokens[4], out m_coinsReward), string.Empty);

			// An out argument must match the int type, so the seconds are parsed into a local and
			// then widened into the float field.
			int activeTimeLeft = 0;
			CommonFunctions.myassert(Int32.TryParse(tokens[5], out activeTimeLeft), string.Empty);
			m_activeTimeLeft = activeTimeLeft;
			
			return true;
		}
		
		// Wrong token count: no field is changed and false is returned.
		CommonFunctions.myassert(false, string.Empty);
		return false;
	}
	
	public string GetSerializeStr()
	{
		// For example, COLLECT_STARS at difficulty 2 with 3 of 15 collected, reward 10 and 14400.7
		// seconds left gives "cs_2_3_15_10_14400", because the cast drops the fraction.
		return GetTaskTypeStrByType(m_type) + "_" + m_difficulty + "_" + m_have + "_" + m_need + "_" + m_coinsReward + "_" + (int)m_activeTimeLeft;
	}

	/// <summary>
	/// Suit and name strings are compared exactly, in the lower-case forms listed in
	/// Globals.gAvailableSuits and Globals.gAvailableCardNames. Star and booster tasks deliberately
	/// fall through without counting.
	/// </summary>
	public void CardWasCollected(string cardName, string cardSuit)
	{
		if (IsTimeLeft())
		{
			return;
		}
		
		if (IsTaskComplete())
		{
			return;
		}
		
		if (m_type == GameTaskType.COLLECT_SUIT_CLUBS)
		{
			if (cardSuit == "clubs")
			{
				m_have += 1;
				m_collectedLastTime += 1;
			}
		}
		else if (m_type == GameTaskType.COLLECT_SUIT_DIAMONDS)
		{
			if (cardSuit == "diamonds")
			{
				m_have += 1;
				m_collectedLastTime += 1;
			}
		}
		else if (m_type == GameTaskType.COLLECT_SUIT_HEARTS)
		{
			if (cardSuit == "hearts")
			{
				m_have += 1;
				m_collectedLastTime += 1;
			}
		}
		else if (m_type == GameTaskType.COLLECT_SUIT_SPADES)
		{
			if (cardSuit == "spades")
			{
				m_have += 1;
				m_collectedLastTime += 1;
			}
		}
		else if (m_type == GameTaskType.COLLECT_SUIT_SPADES_CLUBS)
		{
			if (cardSuit == "spades" || cardSuit == "clubs")
			{
				m_have += 1;
				m_collectedLastTime += 1;
			}
		}
		else if (m_type == GameTaskType.COLLECT_SUIT_HEARTS_DIAMONDS)
		{
			if (cardSuit == "hearts" || cardSuit == "diamonds")
			{
				m_have += 1;
				m_collectedLastTime += 1;
			}
		}
		else if (m_type == GameTaskType.COLLECT_STARS)
		{
			//do nothing
		}
		else if (m_type == GameTaskType.COLLECT_HIGHT_CARDS)
		{
			// High cards are jack to ace, 4 of the 13 names.
			if (cardName == "jack" || cardName == "queen" || cardName == "king" || cardName == "ace")
			{
				m_have += 1;
				m_collectedLastTime += 1;
			}
		}
		else if (m_type == GameTaskType.COLLECT_LOW_CARDS)
		{
			// Low cards are the 9 numeric names from 2 to 10.
			if (cardName == "2" || cardName == "3" || cardName == "4" || cardName == "5" || cardName == "6" || 
				cardName == "7" || cardName == "8" || cardName == "9" || cardName == "10")
			{
				m_have += 1;
				m_collectedLastTime += 1;
			}
		}
		else if (m_type == GameTaskType.USE_BOMB_BOOSTER || m_type == GameTaskType.USE_JOCKER_BOOSTER || m_type == GameTaskType.USE_MIXCARDS_BOOSTER ||
		         m_type == GameTaskType.USE_REMOVECARDS_BOOSTER || m_type == GameTaskType.USE_REPLACECARDS_BOOSTER || m_type == GameTaskType.USE_ROCKET_BOOSTER ||
		         m_type == GameTaskType.USE_SHOWCARDS_BOOSTER)
		{
			//do nothing
		}
		else
		{
			// Reached only for a type that none of the branches above list.
			CommonFunctions.myassert(false, string.Empty);
		}
	}

	/// <summary>
	/// Builds a pool of candidate types, drops typeToSkip and any type IsTaskTypeAvailable rejects,
	/// picks one at random, then sets the target, reward and time from the difficulty table below.
	/// </summary>
	public void Init(GameTaskType typeToSkip, int difficulty)
	{
		List<GameTaskType> availableTypes = new List<GameTaskType>() {
			GameTaskType.COLLECT_SUIT_CLUBS, GameTaskType.COLLECT_SUIT_DIAMONDS, GameTaskType.COLLECT_SUIT_HEARTS,
			GameTaskType.COLLECT_SUIT_SPADES, GameTaskType.COLLECT_SUIT_HEARTS_DIAMONDS, GameTaskType.COLLECT_SUIT_SPADES_CLUBS,
			GameTaskType.COLLECT_STARS, GameTaskType.COLLECT_LOW_CARDS, GameTaskType.COLLECT_HIGHT_CARDS 
		};
		
		// A booster typeToSkip keeps all seven booster types out of the pool. Any other value lets
		// them all in.
		if (typeToSkip != GameTaskType.USE_BOMB_BOOSTER && typeToSkip != GameTaskType.USE_JOCKER_BOOSTER && typeToSkip != GameTaskType.USE_MIXCARDS_BOOSTER &&
		    typeToSkip != GameTaskType.USE_REMOVECARDS_BOOSTER && typeToSkip != GameTaskType.USE_REPLACECARDS_BOOSTER && typeToSkip != GameTaskType.USE_ROCKET_BOOSTER &&
		    typeToSkip != GameTaskType.USE_SHOWCARDS_BOOSTER)
		{
			availableTypes.Add(GameTaskType.USE_BOMB_BOOSTER);
			availableTypes.Add(GameTaskType.USE_JOCKER_BOOSTER);
			availableTypes.Add(GameTaskType.USE_MIXCARDS_BOOSTER);
			availableTypes.Add(GameTaskType.USE_REMOVECARDS_BOOSTER);
			availableTypes.Add(GameTaskType.USE_REPLACECARDS_BOOSTER);
			availableTypes.Add(GameTaskType.USE_ROCKET_BOOSTER);
			availableTypes.Add(GameTaskType.USE_SHOWCARDS_BOOSTER);
		}
		
		if (availableTypes.Contains(typeToSkip))
		{
			availableTypes.Remove(typeToSkip);
		}

		// i advances only when an entry is kept, because RemoveAt shifts the next entry into slot
		// i.
		for (int i = 0; i < availableTypes.Count; )
		{
			if (IsTaskTypeAvailable(availableTypes[i]))
			{
				i++;
			}
			else
			{
				availableTypes.RemoveAt(i);
			}
		}

		// The int overload of Random.Range excludes its upper bound, so the index always falls
		// inside the list.
		m_type = availableTypes[UnityEngine.Random.Range(0, availableTypes.Count)];
		m_difficulty = difficulty;
		
		// Card and star targets double per tier: same-suit tasks need 50, 100 and 200, for
		// example, while time goes 2, 4 and 8 hours and reward goes 5, 10 and 20 coins.
		if (m_difficulty == 1)
		{
			m_activeTimeLeft = 2 * 3600;
			m_coinsReward = 5;
			
			if (m_type == GameTaskType.COLLECT_SUIT_CLUBS || m_type == GameTaskType.COLLECT_SUIT_DIAMONDS || m_type == GameTaskType.COLLECT_SUIT_HEARTS || m_type == GameTaskType.COLLECT_SUIT_SPADES)
			{
				m_need = 50;
			}
			else if (m_type == GameTaskType.COLLECT_SUIT_HEARTS_DIAMONDS || m_type == GameTaskType.COLLECT_SUIT_SPADES_CLUBS)
			{
				m_need = 100;
			}
			else if (m_type == GameTaskType.COLLECT_LOW_CARDS)
			{
				m_need = 70;
			}
			else if (m_type == GameTaskType.COLLECT_HIGHT_CARDS)
			{
				m_need = 30;
			}
			else if (m_type == GameTaskType.COLLECT_STARS)
			{
				m_need = 10;
			}
			else if (m_type == GameTaskType.USE_BOMB_BOOSTER || m_type == GameTaskType.USE_JOCKER_BOOSTER || m_type == GameTaskType.USE_MIXCARDS_BOOSTER ||
			         m_type == GameTaskType.USE_REMOVECARDS_BOOSTER || m_type == GameTaskType.USE_REPLACECARDS_BOOSTER || m_type == GameTaskType.USE_ROCKET_BOOSTER ||
			         m_type == GameTaskType.USE_SHOWCARDS_BOOSTER)
			{
				// Booster tasks ignore the tier: every difficulty gives 5 uses, 20 coins and 2
				// hours.
				m_need = 5;
				m_coinsReward = 20;
				m_activeTimeLeft = 2 * 3600;
			}
			else
			{
				CommonFunctions.myassert(false, string.Empty);
			}
		}
		else if (m_difficulty == 2)
		{
			m_activeTimeLeft = 4 * 3600;
			m_coinsReward = 10;
			
			if (m_type == GameTaskType.COLLECT_SUIT_CLUBS || m_type == GameTaskType.COLLECT_SUIT_DIAMONDS || m_type == GameTaskType.COLLECT_SUIT_HEARTS || m_type == GameTaskType.COLLECT_SUIT_SPADES)
			{
				m_need = 100;
			}
			else if (m_type == GameTaskType.COLLECT_SUIT_HEARTS_DIAMONDS || m_type == GameTaskType.COLLECT_SUIT_SPADES_CLUBS)
			{
				m_need = 200;
			}
			else if (m_type == GameTaskType.COLLECT_LOW_CARDS)
			{
				m_need = 140;
			}
			else if (m_type == GameTaskType.COLLECT_HIGHT_CARDS)
			{
				m_need = 60;
			}
			else if (m_type == GameTaskType.COLLECT_STARS)
			{
				m_need = 15;
			}
			else if (m_type == GameTaskType.USE_BOMB_BOOSTER || m_type == GameTaskType.USE_JOCKER_BOOSTER || m_type == GameTaskType.USE_MIXCARDS_BOOSTER ||
			         m_type == GameTaskType.USE_REMOVECARDS_BOOSTER || m_type == GameTaskType.USE_REPLACECARDS_BOOSTER || m_type == GameTaskType.USE_ROCKET_BOOSTER ||
			         m_type == GameTaskType.USE_SHOWCARDS_BOOSTER)
			{
				m_need = 5;
				m_coinsReward = 20;
				m_activeTimeLeft = 2 * 3600;
			}
			else
			{
				CommonFunctions.myassert(false, string.Empty);
			}
		}
		else
		{
			// Every difficulty other than 1 or 2 lands in this tier.
			m_activeTimeLeft = 8 * 3600;
			m_coinsReward = 20;
			
			if (m_type == GameTaskType.COLLECT_SUIT_CLUBS || m_type == GameTaskType.COLLECT_SUIT_DIAMONDS || m_type == GameTaskType.COLLECT_SUIT_HEARTS || m_type == GameTaskType.COLLECT_SUIT_SPADES)
			{
				m_need = 200;
			}
			else if (m_type == GameTaskType.COLLECT_SUIT_HEARTS_DIAMONDS || m_type == GameTaskType.COLLECT_SUIT_SPADES_CLUBS)
			{
				m_need = 400;
			}
			else if (m_type == GameTaskType.COLLECT_LOW_CARDS)
			{
				m_need = 280;
			}
			else if (m_type == GameTaskType.COLLECT_HIGHT_CARDS)
			{
				m_need = 120;
			}
			else if (m_type == GameTaskType.COLLECT_STARS)
			{
				m_need = 25;
			}
			else if (m_type == GameTaskType.USE_BOMB_BOOSTER || m_type == GameTaskType.USE_JOCKER_BOOSTER || m_type == GameTaskType.USE_MIXCARDS_BOOSTER ||
			         m_type == GameTaskType.USE_REMOVECARDS_BOOSTER || m_type == GameTaskType.USE_REPLACECARDS_BOOSTER || m_type == GameTaskType.USE_ROCKET_BOOSTER ||
			         m_type == GameTaskType.USE_SHOWCARDS_BOOSTER)
			{
				m_need = 5;
				m_coinsReward = 20;
				m_activeTimeLeft = 2 * 3600;
			}
			else
			{
				CommonFunctions.myassert(false, string.Empty);
			}
		}
	}

	/// <summary>
	/// Maps a booster task type to the ability name passed to User.GetAbilitiesCount in
	/// IsTaskTypeAvailable.
	/// </summary>
	private string GetAbNameByUserAbTaskType(GameTaskType type)
	{
		if (type == GameTaskType.USE_BOMB_BOOSTER)
		{
			return "booster_bomb";
		}

		if (type == GameTaskType.USE_JOCKER_BOOSTER)
		{
			return "booster_jokers";
		}

		if (type == GameTaskType.USE_MIXCARDS_BOOSTER)
		{
			return "mix_cards";
		}

		if (type == GameTaskType.USE_REMOVECARDS_BOOSTER)
		{
			return "remove_cards";
		}

		if (type == GameTaskType.USE_REPLACECARDS_BOOSTER)
		{
			return "replace_cards";
		}

		if (type == GameTaskType.USE_ROCKET_BOOSTER)
		{
			return "booster_rocket";
		}

		if (type == GameTaskType.USE_SHOWCARDS_BOOSTER)
		{
			return "show_cards";
		}

		CommonFunctions.myassert(false, string.Empty);
		return string.Empty;
	}

	/// <summary>
	/// Types other than stars and boosters are always available.
	/// </summary>
	public bool IsTaskTypeAvailable(GameTaskType type)
	{
		if (type == GameTaskType.COLLECT_STARS)
		{
			int backdId = CommonFunctions.GetMaxAvailableBackId();
			int levelsInBackdCount = CommonFunctions.GetLevelsInLocationCount(backdId);
			
			// Only in the last location. For example, with 20 levels there, a maximum available
			// level of 11 exceeds 20 / 2 = 10, so star tasks are excluded.
			if (backdId >= Globals.gMapBacksCount)
			{
				int maxAvailableLevelOnBackd = CommonFunctions.GetMaxAvailableLevelOnBack(backdId);
				if ( maxAvailableLevelOnBackd > levelsInBackdCount / 2)
				{
					//на последней локации не надо выдаьвать задание собрать звезды, так как это может быть сложно сделать, если уже набрано много засвездов
					return false;
				}
			}
		}
		else if (type == GameTaskType.USE_BOMB_BOOSTER || type == GameTaskType.USE_JOCKER_BOOSTER || type == GameTaskType.USE_MIXCARDS_BOOSTER ||
		         type == GameTaskType.USE_REMOVECARDS_BOOSTER || type == GameTaskType.USE_REPLACECARDS_BOOSTER || type == GameTaskType.USE_ROCKET_BOOSTER ||
		         type == GameTaskType.USE_SHOWCARDS_BOOSTER)
		{
			string abName = GetAbNameByUserAbTaskType(type);
			int abilityHave = Globals.gGameApp.User.GetAbilitiesCount(abName, true);
			// Fewer than 25 of that ability makes the booster task unavailable.
			if (abilityHave < 25)
			{
				//все бустеры должны быть открыты
				return false;
			}
		}
		
		return true;
	}
	
	public void ApplayTaskToIcon(GameObject taskButton)
	{
		// The sprite is looked up by the short type code, so each code needs a matching sprite in
		// this atlas.
		Dictionary<string, Sprite> atlasedImages = Globals.gGameApp.GetAtlasedImagesFromPrefab("task_dialog_atlased_images");
		string type = GameTask.GetTaskTypeStrByType(m_type);
		if (atlasedImages.ContainsKey(type))
		{
			// Expects a child named "icon" that carries a UI Image.
			taskButton.transform.Find("icon").gameObject.GetComponent<UnityEngine.UI.Image>().sprite = atlasedImages[type];
		}
		else
		{
			CommonFunctions.myassert(false, string.Empty);
		}
	}

	/// <summary>
	/// Inverse of GetTaskTypeStrByType. The two must stay in sync, or saved tasks will not load as
	/// the same type.
	/// </summary>
	public static GameTaskType GetTaskTypeByStr(string type)
	{
		if (type == "csh")
		{
			return GameTaskType.COLLECT_SUIT_HEARTS;
		}
		
		if (type == "css")
		{
			return GameTaskType.COLLECT_SUIT_SPADES;
		}
		
		if (type == "csc")
		{
			return GameTaskType.COLLECT_SUIT_CLUBS;
		}
		
		if (type == "csd")
		{
			return GameTaskType.COLLECT_SUIT_DIAMONDS;
		}
		
		if (type == "cshd")
		{
			return GameTaskType.COLLECT_SUIT_HEARTS_DIAMONDS;
		}
		
		if (type == "cssc")
		{
			return GameTaskType.COLLECT_SUIT_SPADES_CLUBS;
		}
		
		if (type == "cs")
		{
			return GameTaskType.COLLECT_STARS;
		}

		if (type == "cl")
		{
			return GameTaskType.COLLECT_LOW_CARDS;
		}

		if (type == "ch")
		{
			return GameTaskType.COLLECT_HIGHT_CARDS;
		}
		
		if (type == "ub")
		{
			return GameTaskType.USE_BOMB_BOOSTER;
		}

		if (type == "ur")
		{
			return GameTaskType.USE_ROCKET_BOOSTER;
		}
		
		if (type == "uj")
		{
			return GameTaskType.USE_JOCKER_BOOSTER;
		}
		
		if (type == "us")
		{
			return GameTaskType.USE_SHOWCARDS_BOOSTER;
		}
		
		if (type == "ure")
		{
			return GameTaskType.USE_REPLACECARDS_BOOSTER;
		}
		
		if (type == "urm")
		{
			return GameTaskType.USE_REMOVECARDS_BOOSTER;
		}
		
		if (type == "um")
		{
			return GameTaskType.USE_MIXCARDS_BOOSTER;
		}
		
		CommonFunctions.myassert(false, string.Empty);
		// An unknown code falls back to COLLECT_SUIT_HEARTS after the assert.
		return GameTaskType.COLLECT_SUIT_HEARTS;
	}

	public static string GetTaskTypeStrByType(GameTaskType type)
	{
		if (type == GameTaskType.COLLECT_SUIT_HEARTS)
		{
			return "csh";
		}

		if (type == GameTaskType.COLLECT_SUIT_SPADES)
		{
			return "css";
		}
		
		if (type == GameTaskType.COLLECT_SUIT_CLUBS)
		{
			return "csc";
		}
		
		if (type == GameTaskType.COLLECT_SUIT_DIAMONDS)
		{
			return "csd";
		}
		
		if (type == GameTaskType.COLLECT_SUIT_HEARTS_DIAMONDS)
		{
			return "cshd";
		}
		
		if (type == GameTaskType.COLLECT_SUIT_SPADES_CLUBS)
		{
			return "cssc";
		}
		
		if (type == GameTaskType.COLLECT_STARS)
		{
			return "cs";
		}
		
		if (type == GameTaskType.COLLECT_LOW_CARDS)
		{
			return "cl";
		}
		
		if (type == GameTaskType.COLLECT_HIGHT_CARDS)
		{
			return "ch";
		}
		
		if (type == GameTaskType.USE_BOMB_BOOSTER)
		{
			return "ub";
		}
		
		if (type == GameTaskType.USE_ROCKET_BOOSTER)
		{
			return "ur";
		}
		
		if (type == GameTaskType.USE_JOCKER_BOOSTER)
		{
			return "uj";
		}
		
		if (type == GameTaskType.USE_SHOWCARDS_BOOSTER)
		{
			return "us";
		}
		
		if (type == GameTaskType.USE_REPLACECARDS_BOOSTER)
		{
			return "ure";
		}
		
		if (type == GameTaskType.USE_REMOVECARDS_BOOSTER)
		{
			return "urm";
		}
		
		if (type == GameTaskType.USE_MIXCARDS_BOOSTER)
		{
			return "um";
		}
		
		CommonFunctions.myassert(false, string.Empty);
		return "unknown";
	}

	public static bool IsGameTaskShouldBeEnabled()
	{
		// True only when the user's result for the (2, 10) pair is positive.
		if (Globals.gGameApp.User.GetLevelResult(2, 10) > 0)
		{
			return true;
		}
		return false;
	}
	
	public float GetProgress()
	{
		// Shows progress as it stood before the events counted in m_collectedLastTime. For
		// example, have 12, last 2 and need 20 gives 0.5. The value is capped at 1 but not raised
		// to a floor.
		float progress = (float)(m_have - m_collectedLastTime) / m_need;
		if (progress > 1.0f)
		{
			progress = 1.0f;
		}
		return progress;
	}
}
