/*
 * Swaps all four state sprites of a UI button between two configured sets according to saved level
 * progress, checking again every frame so a change in progress shows without re-enabling the
 * button.
 */
using UnityEngine;
public class ButtonSpriteSwitch : MonoBehaviour {
	[SerializeField]
	private UIButton button;
	[SerializeField]
	private int finishedLevel;
	[SerializeField]
	private string finishedLevelNormalSpriteName;
	[SerializeField]
	private string finishedLevelHoverSpriteName;
	[SerializeField]
	private string finishedLevelPressedSpriteName;
	[SerializeField]
	private string finishedLevelDisabledSpriteName;
	[SerializeField]
	private string unfinishedLevelNormalSpriteName;
	[SerializeField]
	private string unfinishedLevelHoverSpriteName;
	[SerializeField]
	private string unfinishedLevelPressedSpriteName;
	[SerializeField]
	private string unfinishedLevelDisabledSpriteName;
	
	
	private void Update () {
		// The threshold is inclusive: with finishedLevel set to 3, a saved progress of 3 or more
		// picks the finished set, while 2 picks the unfinished one.
		if (PlayerPrefsReader.finishedLevel >= finishedLevel) {
			button.normalSprite = finishedLevelNormalSpriteName;
			button.hoverSprite = finishedLevelHoverSpriteName;
			button.pressedSprite = finishedLevelPressedSpriteName;
			button.disabledSprite = finishedLevelDisabledSpriteName;
		} else {
			button.normalSprite = unfinishedLevelNormalSpriteName;
			button.hoverSprite = unfinishedLevelHoverSpriteName;
			button.pressedSprite = unfinishedLevelPressedSpriteName;
			button.disabledSprite = unfinishedLevelDisabledSpriteName;
		}
	}
}
