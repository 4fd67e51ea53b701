/*
 * Shows the data and information page sprites of the character whose id was saved when this
 * component started, and sets both names again every frame.
 */
using UnityEngine;

public class CharacterInformation : MonoBehaviour {
    [SerializeField]
    private UISprite dataSprite;
    [SerializeField]
    private UISprite informationSprite;

    private int informationID;

    private void Start()
    {
        informationID = PlayerPrefsReader.informationID;
    }

    private void Update()
    {
        dataSprite.spriteName = CharacterData.dataList[informationID].dataSpriteName;
        informationSprite.spriteName = CharacterData.dataList[informationID].informationSpriteName;
    }
}
