/*
 * Click stores the level to play next, one past the last finished level (or the last level again
 * once all are done, never below 1), then opens battle preparation.
 */
using UnityEngine;

public class NextLevelButton : MonoBehaviour {

	public void Click () {
		if (PlayerPrefsReader.finishedLevel < PlayerPrefsReader.AllLevel) {
			PlayerPrefsReader.goLevel = Mathf.Max (PlayerPrefsReader.finishedLevel + 1, 1);
		} else {
			PlayerPrefsReader.goLevel = Mathf.Max (PlayerPrefsReader.finishedLevel, 1);
		}
		GUIControler.theOneGUIControler.ActiveReadyBattle ();
	}
}
