using UnityEngine;


/// <summary>
/// Refreshes the character panel each time it is enabled. The information page starts hidden and
/// the data page is shown.
/// </summary>
public class GUIInformation : MonoBehaviour {
	[SerializeField]
	private UISprite dataSprite;
	[SerializeField]
	private UISprite informationSprite;

	private void OnEnable()
	{
        Debug.Log(PlayerPrefsReader.informationID);
        informationSprite.gameObject.SetActive(false);
        // informationID must be between 0 and 3, since it indexes CharacterData.dataList directly.
        dataSprite.spriteName = CharacterData.dataList[PlayerPrefsReader.informationID].dataSpriteName;
		informationSprite.spriteName = CharacterData.dataList[PlayerPrefsReader.informationID].informationSpriteName;
	}
}
