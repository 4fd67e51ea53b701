using UnityEngine;

public class Memo : MonoBehaviour {

	/// <summary>
	/// Kept across scene loads, from the saved progress on. LevelButton writes it and LevelMapSwitch
	/// reads it.
	/// </summary>
	public static int memories = 0; // nothing havedone

	void Awake()
	{
		DontDestroyOnLoad (gameObject);
		memories = PlayerPrefsReader.finishedLevel;
	}
}
