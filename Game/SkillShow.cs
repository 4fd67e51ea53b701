/*
 * Drives the skill banner tweens: Inter plays the position and colour tweens of both lines, and
 * Outer hides the lines and plays the alpha fades.
 */
using UnityEngine;

[System.Serializable]
public class SkillShow : MonoBehaviour
{
	public Transform SkillLine_L;
	public Transform SkillLine_R;
	public TweenPosition SkillLine_LP;
	public TweenColor SkillLine_LC;
	public TweenAlpha SkillLine_LA;
	public TweenPosition SkillLine_RP;
	public TweenColor SkillLine_RC;
	public TweenAlpha SkillLine_RA;

	public TweenAlpha SkillPeople_A;
	public TweenAlpha SkillWhite_A;
	public TweenAlpha AllSkill;

	public void Inter () {
		SkillLine_LP.PlayForward();
		SkillLine_LC.PlayForward();
		SkillLine_RP.PlayForward();
		SkillLine_RC.PlayForward();
	}
	public void Outer () {
		SkillLine_L.gameObject.SetActive(false);
		SkillLine_R.gameObject.SetActive(false);
		AllSkill.PlayForward();
		SkillLine_LA.PlayForward();
		SkillLine_RA.PlayForward();
		SkillPeople_A.PlayForward();
		SkillWhite_A.PlayForward();
	}
}
