using System.Collections.Generic;

/// <summary>
/// The player's profile. The game's profile code fills these fields.
/// </summary>
public class User
{
	/// <summary>
	/// Booster counts by the names that GameTask.GetAbNameByUserAbTaskType gives.
	/// </summary>
	public Dictionary<string, int> m_abilities = new Dictionary<string, int>();
	/// <summary>
	/// Each level's result by location id, then level id.
	/// </summary>
	public Dictionary<int, Dictionary<int, int>> m_levelResults = new Dictionary<int, Dictionary<int, int>>();

	/// <summary>
	/// What was spent in the level being played is not yet taken off the profile, so
	/// withoutSpendInLevel takes it off here.
	/// </summary>
	public int GetAbilitiesCount(string abilityName, bool withoutSpendInLevel)
	{
		int count = 0;
		m_abilities.TryGetValue(abilityName, out count);

		int spent = 0;
		if (withoutSpendInLevel && Globals.gSpendInLevelResources.TryGetValue(abilityName, out spent))
		{
			count -= spent;
		}
		return count;
	}

	/// <summary>
	/// 0 for a level not played.
	/// </summary>
	public int GetLevelResult(int backId, int levelId)
	{
		Dictionary<int, int> backResults = null;
		int result = 0;
		if (m_levelResults.TryGetValue(backId, out backResults))
		{
			backResults.TryGetValue(levelId, out result);
		}
		return result;
	}
}
