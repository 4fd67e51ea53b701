/*
 * Splits presses on a GUISole character button into long presses and taps: holding past pressTime
 * makes GUISole open that character's information page, and releasing sooner makes it toggle the
 * character's selection.
 */
using UnityEngine;
using System.Collections;

public class CharacterSoleButton : MonoBehaviour {
    private const float pressTime = 0.125f;

    [SerializeField]
    private int buttonIndex;
    [SerializeField]
    private GUISole guiSole;

    private bool isPressing;

    private void Start() {
        OnEnable();
	}

    private void OnEnable() {
        if (!guiSole) {
            enabled = false;
            isPressing = false;
        }
	}
	
	public void OnButtonPress() {
        isPressing = true;
        // Stopping by name works because the timer is started by name, so a second press restarts
        // the full wait.
        StopCoroutine("PressTimer");
        StartCoroutine("PressTimer");
	}
	
	public void OnButtonRelease() {
		if (isPressing) {
            isPressing = false;
            guiSole.OnCharacterButtonRelease(buttonIndex);
        }
	}

    private IEnumerator PressTimer() {
        yield return new WaitForSeconds(pressTime);
        if (isPressing) {
            isPressing = false;
            guiSole.OnCharacterButtonPress(buttonIndex);
        }
    }
}
