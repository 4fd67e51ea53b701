using UnityEngine;

public static class LevelIndex  {
	/// <summary>
	/// Indexed by goLevel in LoadGoLevel, 1 to PlayerPrefsReader.AllLevel. 2 and the boss stage 5
	/// load BossBattle, the others Battle.
	/// </summary>
	public static string[] levelName = new string[] {string.Empty, "Battle", "BossBattle", "Battle", "Battle", "BossBattle"};
}
