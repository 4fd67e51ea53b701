/*
 * Sets the portrait sprite from the teammate slot chosen by SetPeople: 0 is the leader, whose name
 * gets a "(Leader)" suffix, and 1 and 2 are the partners. Any other value leaves the sprite
 * unchanged.
 */
using UnityEngine;

[System.Serializable]
public class PeopleShow : MonoBehaviour
{
	public int SetPeople;
	public UISprite SetOnesPic;
	public void Start () {
		if(SetPeople == 0)
			SetOne();
		else if(SetPeople == 1)
			SetTwo();
		else if(SetPeople == 2)
			SetThree();
	}
	public void SetOne () {
		string nameF = CharacterData.dataList[PlayerPrefsReader.idAndLevels[PlayerPrefsReader.teammate0Index].id].prefabName;
		SetOnesPic.spriteName = "Roles Information_" + nameF +"(Leader)";
	}
	public void SetTwo () {
		string nameF = CharacterData.dataList[PlayerPrefsReader.idAndLevels[PlayerPrefsReader.teammate1Index].id].prefabName;
		SetOnesPic.spriteName = "Roles Information_" + nameF;
	}
	public void SetThree () {
		string nameF = CharacterData.dataList[PlayerPrefsReader.idAndLevels[PlayerPrefsReader.teammate2Index].id].prefabName;
		SetOnesPic.spriteName = "Roles Information_" + nameF ;
	}
}
