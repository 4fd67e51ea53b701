/*
 * Drives a team-building screen. Every frame it copies the saved character list and three team
 * slot indexes from PlayerPrefsReader and repaints the slot and roster buttons. The roster shows a
 * page of the list starting at the shared static offset, which GUITeamOffsetChange moves.
 * Releasing a roster button records a selection in selectIndex. Clicking a team slot then puts
 * that selection into the slot and saves it to PlayerPrefsReader, or empties the slot when nothing
 * is selected. Pressing a roster button instead opens the information view for that character.
 */
using UnityEngine;

public class GUITeam : MonoBehaviour
{
	private const int minId = 1;
	private const int maxId = 9999;

	private const int minLevel = 1;
	private const int maxLevel = 99;

	[SerializeField]
	private UIButton[] teammateButtons;

	[SerializeField]
	private UIButton[] characterButtons;

	[SerializeField]
	private UIButton startSoleButton;

	/// <summary>
	/// Shared with GUITeamOffsetChange, which keeps offset between minOffset and maxOffset in steps
	/// of rawLength; with offset 10, roster button 3 shows list entry 13.
	/// </summary>
	public static int offset;
	public static int minOffset;
	public static int rawLength = 10;
	public static int maxOffset = 40;

	idAndLevel[] ials = new idAndLevel[0];
	int[] teammateIdIndex = new int[0];
	/// <summary>
	/// Holds a list index into ials, not a character id; -1 stands for no selection.
	/// </summary>
	int selectIndex = -1;//是否已经选择

	void OnEnable()
	{
		// Clears any choice left from the last time the screen was shown.
		selectIndex = -1;
	}

	void Update()
	{
		// Both arrays are rebuilt each frame, so the slot methods' writes to teammateIdIndex last
		// only until the next Update; the PlayerPrefsReader fields are what keep them.
		ials = PlayerPrefsReader.idAndLevels; 
		teammateIdIndex = new int[] {PlayerPrefsReader.teammate0Index, PlayerPrefsReader.teammate1Index, PlayerPrefsReader.teammate2Index};
		
		UpdateImage();
	}

	void UpdateImage()
	{
		for (int i = 0; i < teammateButtons.Length; i++)
		{
			// Slot 0 uses the leader sprite and the others the plain team sprite; an empty or
			// out-of-range slot index shows entry 0 of CharacterData.dataList.
			if (i == 0)
			{
                if (teammateIdIndex[i] >= 0 && teammateIdIndex[i] < ials.Length)
					teammateButtons[i].normalSprite = CharacterData.dataList[ials[teammateIdIndex[i]].id].teamLeaderSpriteName;
				else
                    teammateButtons[i].normalSprite = CharacterData.dataList[0].teamLeaderSpriteName;

			}
			else
			{
                if (teammateIdIndex[i] >= 0 && teammateIdIndex[i] < ials.Length)
					teammateButtons[i].normalSprite = CharacterData.dataList[ials[teammateIdIndex[i]].id].teamSpriteName;
				else
                    teammateButtons[i].normalSprite = CharacterData.dataList[0].teamSpriteName;

			}
		}

        for (int i = 0; i < characterButtons.Length; i++)
        {
		    if (i+offset < ials.Length)
			{
				int tempIndex = i + offset;

				bool isTheSame = false;
		
				// Roster entries already placed in a slot are drawn with the cannot-select sprite.
				for(int j = 0; j < teammateIdIndex.Length; j++)
				{
					if (teammateIdIndex[j] == tempIndex)
					{
						isTheSame = true;
					}
				}

				if (isTheSame)
					characterButtons[i].normalSprite = CharacterData.dataList[ials[tempIndex].id].cannotSelectSpriteName;
				else
					characterButtons[i].normalSprite = CharacterData.dataList[ials[tempIndex].id].spriteName;
			}
            else
                characterButtons[i].normalSprite = CharacterData.dataList[0].spriteName;
        }
	}

	public void OnCharacterButtonPress(int buttonIndex)//查看属性
	{
		Debug.Log("press");
        if (offset + buttonIndex < ials.Length)
        {
			Debug.Log(ials[offset+buttonIndex].id);
			PlayerPrefsReader.informationID = ials[offset+buttonIndex].id;
			Debug.Log(PlayerPrefsReader.informationID);

			GUIControler.theOneGUIControler.ActiveInformation();
        }
	}
	public void OnCharacterButtonRelease(int buttonIndex)//选择
	{
		Debug.Log("release");

		bool isTheSame = false;
		
		// Assumes teammateButtons has no more than three entries, the length of teammateIdIndex.
		for(int j = 0; j < teammateButtons.Length; j++)
		{
			if (teammateIdIndex[j] == buttonIndex + offset)
			{
				isTheSame = true;
			}
		}

        if (isTheSame || buttonIndex + offset >= ials.Length) //如果与已下场的id相同
			return;

		selectIndex = buttonIndex + offset;
	}

	void OnTeammateButton0Click()//下场
	{
		bool isSame = false;
		
		for(int j = 0; j < teammateButtons.Length; j++)
		{
			// Compares character ids, not list indexes, so a second list entry of a character
			// already in the team is refused and the selection is dropped.
			if (teammateIdIndex[j] >= 0 && selectIndex >= 0 && ials[teammateIdIndex[j]].id == ials[selectIndex].id)
			{
				isSame = true;
			}
		}
		
		if (isSame)
		{
			selectIndex = -1;
			Debug.Log("issame");
		}
		else
		{
			if (selectIndex == -1)
			{
                teammateIdIndex[0] = -1;
				PlayerPrefsReader.teammate0Index = -1;
				Debug.Log("isdown");
			}
			else
			{
                teammateIdIndex[0] = selectIndex;
				PlayerPrefsReader.teammate0Index = selectIndex;
				selectIndex = -1;
				Debug.Log("ischange");
			}
		}
	}
	void OnTeammateButton1Click()//下场
	{
		bool isSame = false;
		
		for(int j = 0; j < teammateButtons.Length; j++)
		{
			if (teammateIdIndex[j] >= 0 && selectIndex >= 0 && ials[teammateIdIndex[j]].id == ials[selectIndex].id)
			{
				isSame = true;
			}
		}
		
		if (isSame)
		{
			selectIndex = -1;
			Debug.Log("issame");
		}
		else
		{
			if (selectIndex == -1)
			{
                teammateIdIndex[1] = -1;
				PlayerPrefsReader.teammate1Index = -1;
				Debug.Log("isdown");
			}
			else
			{
                teammateIdIndex[1] = selectIndex;
				PlayerPrefsReader.teammate1Index = selectIndex;
				selectIndex = -1;
				Debug.Log("ischange");
			}
		}
	}
	void OnTeammateButton2Click()//下场
	{
		bool isSame = false;
		
		for(int j = 0; j < teammateButtons.Length; j++)
		{
			if (teammateIdIndex[j] >= 0 && selectIndex >= 0 && ials[teammateIdIndex[j]].id == ials[selectIndex].id)
			{
				isSame = true;
			}
		}
		
		if (isSame)
		{
			selectIndex = -1;
			Debug.Log("issame");
		}
		else
		{
			if (selectIndex == -1)
			{
                teammateIdIndex[2] = -1;
				PlayerPrefsReader.teammate2Index = -1;
				Debug.Log("isdown");
			}
			else
			{
                teammateIdIndex[2] = selectIndex;
				PlayerPrefsReader.teammate2Index = selectIndex;
				selectIndex = -1;
				Debug.Log("ischange");
			}
		}
	}

	void OnStartSoleButtonClick()
	{
		GUIControler.theOneGUIControler.ActiveSole();
	}
}
