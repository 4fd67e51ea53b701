/*
 * Loads the map, summon or team scene asynchronously in place of the current one; Start keeps this
 * object alive across those loads.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public void LoadMapLevel()
	{
		Debug.Log("map");
		Application.LoadLevelAsync("MapLevel");
	}

	public void LoadSummonLevel()
	{
		Debug.Log("summon");
		Application.LoadLevelAsync("SummonLevel");
	}

	public void LoadTeamLevel()
	{
		Debug.Log("team");
		Application.LoadLevelAsync("TeamLevel");
	}

	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		
	}
}
