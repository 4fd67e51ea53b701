/*
 * On enable, caps goLevel at AllLevel and saves the capped value, then shows the sprite named at
 * that index, so spriteName needs AllLevel + 1 entries.
 */
using UnityEngine;

public class LevelLabelSwitch : MonoBehaviour
{
	[SerializeField]
	private UISprite sprite;

	[SerializeField]
	private string[] spriteName;
	
	void OnEnable()
	{
		if (PlayerPrefsReader.goLevel >= PlayerPrefsReader.AllLevel)
		{
			PlayerPrefsReader.goLevel = PlayerPrefsReader.AllLevel;
		}
		Debug.Log(PlayerPrefsReader.goLevel);
		sprite.spriteName = spriteName[PlayerPrefsReader.goLevel];
	}
}
