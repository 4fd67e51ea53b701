using UnityEngine;

public static class LevelIndex  {
	/// <summary>
	/// Indexed by goLevel in LoadGoLevel. 1 loads Battle and 2 loads BossBattle.
	/// </summary>
	public static string[] levelName = new string[] {string.Empty, "Battle", "BossBattle"};
}
