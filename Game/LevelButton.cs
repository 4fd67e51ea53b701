/*
 * Starts a level from the map. If the saved progress reaches openFinishedLevel, it stores goLevel
 * and hides the map, and after the map's timeLength seconds it opens the ready-battle view.
 */
using UnityEngine;
using System.Collections;

public class LevelButton : MonoBehaviour
{
	[SerializeField]
	private int openFinishedLevel;

	[SerializeField]
	private int goLevel;

	[SerializeField]
	private ShowLevelMap showLevelMap;

	[SerializeField]
	private GameObject readyPage;
	
	public void SetStartLevel()
	{
		if (PlayerPrefsReader.finishedLevel >= openFinishedLevel)
		{
			PlayerPrefsReader.goLevel = goLevel;
			// LevelMapSwitch.Start reads this back as finishedLevel, so replaying a level keeps it.
			Memo.memories = PlayerPrefsReader.finishedLevel;
			Debug.Log(PlayerPrefsReader.goLevel);
			showLevelMap.SwitchShow();
			// Started by name, so renaming WaitLevelMapHide breaks this call.
			StartCoroutine("WaitLevelMapHide");
		}
	}

	IEnumerator WaitLevelMapHide()
	{
		yield return new WaitForSeconds(showLevelMap.timeLength);
		
		GUIControler.theOneGUIControler.ActiveReadyBattle();
	}
}
