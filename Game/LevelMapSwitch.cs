/*
 * Shows the level map for the saved progress. It enables one level button per finished level and
 * activates a single map chosen from finishedLevel, which Start restores from Memo.memories and
 * caps at AllLevel.
 */
using UnityEngine;

public class LevelMapSwitch : MonoBehaviour
{
	[SerializeField]
	private GameObject[] levelMaps;

	[SerializeField]
	private UIButton[] levelButton;

	void Start()
	{
		PlayerPrefsReader.finishedLevel = Memo.memories;
		if (PlayerPrefsReader.finishedLevel >= PlayerPrefsReader.AllLevel)
		{
			PlayerPrefsReader.finishedLevel = PlayerPrefsReader.AllLevel;
		}

		// Unity runs OnEnable before Start, so it is called again here to apply the restored
		// finishedLevel.
		OnEnable();

	}

	void OnEnable ()
	{
		SwitchButtonMap(PlayerPrefsReader.finishedLevel);

		// Progress 2 to 13 shares maps in pairs, for example 3 gives map 2 and 4 gives map 3; 14
		// and 15 each have their own map, and values above 15 leave the maps as they are.
		switch (PlayerPrefsReader.finishedLevel) 
		{
			case 0:
				SwitchLevelMap(0);
				break;
			case 1:
				SwitchLevelMap(1);
				break;
			case 2:
				SwitchLevelMap(2);
				break;
			case 3:
				SwitchLevelMap(2);
				break;
			case 4:
				SwitchLevelMap(3);
				break;
			case 5:
				SwitchLevelMap(3);
				break;
			case 6:
				SwitchLevelMap(4);
				break;
			case 7:
				SwitchLevelMap(4);
				break;
			case 8:
				SwitchLevelMap(5);
				break;
			case 9:
				SwitchLevelMap(5);
				break;
			case 10:
				SwitchLevelMap(6);
				break;
			case 11:
				SwitchLevelMap(6);
				break;
			case 12:
				SwitchLevelMap(7);
				break;
			case 13:
				SwitchLevelMap(7);
				break;
			case 14:
				SwitchLevelMap(8);
				break;
			case 15:
				SwitchLevelMap(9);
				break;
			default:
				break;
		}  
	}

	void SwitchLevelMap (int index) 
	{
		foreach (GameObject map in levelMaps)
		{
			map.SetActive(false);
		}

		levelMaps[index].SetActive(true);
	}

	void SwitchButtonMap (int nowLV)
	{
		foreach (UIButton button in levelButton)
		{
			button.isEnabled = false;
		}

        // Finished level 3 enables buttons 0 to 2.
        for (int i = 0; i < nowLV; i++)
        {
			levelButton[i].isEnabled = true;
        }

    }
}
