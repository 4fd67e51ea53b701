using UnityEngine;

/// <summary>
/// Swaps every BackgroundMusic-tagged source to the map track while this panel is active, and back
/// to the normal track when it is closed.
/// </summary>
public class GUIMap : MonoBehaviour {
	[SerializeField]
	private AudioClip normalClip;
	[SerializeField]
	private AudioClip mapClip;

	private static GameObject[] backgroundMusics;
	
	private void OnEnable() {
		// Found again on each enable, so music objects created after the last visit are included.
		backgroundMusics = GameObject.FindGameObjectsWithTag("BackgroundMusic");
		foreach (GameObject backgroundMusic in backgroundMusics) {
			backgroundMusic.audio.clip = mapClip;
			backgroundMusic.audio.Play();
		}
	}
	
	private void OnDisable()
	{
		foreach (GameObject backgroundMusic in backgroundMusics) {
			// Guards against music objects destroyed while the map was open, and against an
			// unassigned normal clip.
			if (backgroundMusic && normalClip) {
				backgroundMusic.audio.clip = normalClip;
				backgroundMusic.audio.Play();
			}
		}
	}
}
