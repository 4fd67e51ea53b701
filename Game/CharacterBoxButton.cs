/*
 * Turns presses on a team character button into long presses or short taps for GUITeam: holding
 * past pressTime reports a press, and releasing sooner reports a release.
 */
using UnityEngine;
using System.Collections;
public class CharacterBoxButton : MonoBehaviour {
	private const float pressTime = 0.125f;
	
	[SerializeField]
	private int buttonIndex;
	[SerializeField]
	private GUITeam guiTeam;
	
	private bool isPressing;
	
	private void Start() {
		OnEnable();
	}
	
	private void OnEnable() {
		if (!guiTeam) {
			enabled = false;
			isPressing = false;
		}
	}
	
	/// <summary>
	/// Each press starts a new timer and stops the one an earlier press left running.
	/// </summary>
	public void OnButtonPress() {
		isPressing = true;
		StopCoroutine("PressTimer");
		StartCoroutine("PressTimer");
	}
	
	public void OnButtonRelease() {
		if (isPressing) {
			isPressing = false;
			guiTeam.OnCharacterButtonRelease(buttonIndex);
		}
	}
	
	/// <summary>
	/// A press is reported only if no release cleared isPressing during the wait, so a single touch
	/// never triggers both callbacks.
	/// </summary>
	private IEnumerator PressTimer() {
		yield return new WaitForSeconds(pressTime);
		if (isPressing) {
			isPressing = false;
			guiTeam.OnCharacterButtonPress(buttonIndex);
		}
	}
}
