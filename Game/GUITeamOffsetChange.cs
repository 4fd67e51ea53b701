/*
 * Moves GUITeam's roster page by mult steps of rawLength, clamped to its offset range.
 */
using UnityEngine;

public class GUITeamOffsetChange : MonoBehaviour {
	[SerializeField]
	private int mult;

	public void Click()
	{
		GUITeam.offset = Mathf.Clamp(GUITeam.offset + GUITeam.rawLength * mult, GUITeam.minOffset, GUITeam.maxOffset);
	}
}
