using UnityEngine;

/// <summary>
/// Helpers shared by the game's scripts. Locations (backs) and levels count from 1.
/// </summary>
public class CommonFunctions
{
	/// <summary>
	/// Logs the message when the condition is false; the caller goes on either way.
	/// </summary>
	public static void myassert(bool condition, string message)
	{
		if (!condition)
		{
			Debug.LogError(message);
		}
	}

	public static int GetLevelsInLocationCount(int backId)
	{
		return Globals.gLevelsInLocationCount[backId - 1];
	}

	/// <summary>
	/// Location 1 is open, and each next one opens once the last level of the one before has a
	/// positive result.
	/// </summary>
	public static int GetMaxAvailableBackId()
	{
		int backId = 1;
		while (backId < Globals.gMapBacksCount && Globals.gGameApp.User.GetLevelResult(backId, GetLevelsInLocationCount(backId)) > 0)
		{
			backId++;
		}
		return backId;
	}

	/// <summary>
	/// Level 1 is open, and each level with a positive result opens the next.
	/// </summary>
	public static int GetMaxAvailableLevelOnBack(int backId)
	{
		int levelId = 1;
		while (levelId < GetLevelsInLocationCount(backId) && Globals.gGameApp.User.GetLevelResult(backId, levelId) > 0)
		{
			levelId++;
		}
		return levelId;
	}
}
