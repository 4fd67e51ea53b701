/*
 * Whenever the object is enabled, sets each team slot's sprite from the character that the saved
 * teammate index points to in the owned list, looking up CharacterData by that character's ID.
 * Slot 0 uses the leader sprite and the others the team sprite; an index outside the list falls
 * back to CharacterData.dataList entry 0.
 */
using UnityEngine;

public class ReadyBattleTeamSprite : MonoBehaviour {

	[SerializeField] private UISprite[] teamSprites;

	void Start () {
		OnEnable ();
	}

	void OnEnable () {
		idAndLevel[] availableIdAndLevels = PlayerPrefsReader.idAndLevels;
		int[] teamIndexs = new int[] {PlayerPrefsReader.teammate0Index, PlayerPrefsReader.teammate1Index, PlayerPrefsReader.teammate2Index};
		// Only three teammate indexes exist, so teamSprites must hold at most three sprites.
		for (int i = 0; i < teamSprites.Length; i++) {
			if (i == 0) {
				if (teamIndexs[i] >= 0 && teamIndexs[i] < availableIdAndLevels.Length) {
					teamSprites[i].spriteName = CharacterData.dataList[availableIdAndLevels[teamIndexs[i]].id].teamLeaderSpriteName;
				} else {
					teamSprites[i].spriteName = CharacterData.dataList[0].teamLeaderSpriteName;
				}
			} else {
				if (teamIndexs[i] >= 0 && teamIndexs[i] < availableIdAndLevels.Length) {
					teamSprites[i].spriteName = CharacterData.dataList[availableIdAndLevels[teamIndexs[i]].id].teamSpriteName;
				} else {
					teamSprites[i].spriteName = CharacterData.dataList[0].teamSpriteName;
				}
			}
		}
	}
}
