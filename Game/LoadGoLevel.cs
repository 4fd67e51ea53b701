/*
 * Loads the scene for goLevel additively, keeping the current scene loaded.
 */
using UnityEngine;

public class LoadGoLevel : MonoBehaviour
{
	public void OnClick()
	{
		Application.LoadLevelAdditiveAsync(LevelIndex.levelName[PlayerPrefsReader.goLevel]);
	}
}
