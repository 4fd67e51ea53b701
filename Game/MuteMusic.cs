/*
 * Syncs background music with a toggle. Every object tagged BackgroundMusic is muted while
 * backgroundMusicOn is true, and the toggle shows the inverse of that flag.
 */
using UnityEngine;

public class MuteMusic : MonoBehaviour 
{
	[SerializeField]
	private UIToggle toggle;

	private static GameObject[] backgroundMusics;

	void OnEnable ()
	{
		toggle.value = !PlayerPrefsReader.backgroundMusicOn;
		// Static list filled here and reused by Set and Switch, so objects tagged after the last
		// OnEnable are not affected.
		backgroundMusics = GameObject.FindGameObjectsWithTag("BackgroundMusic");
        foreach (GameObject backgroundMusic in backgroundMusics)
        {
            backgroundMusic.audio.mute = PlayerPrefsReader.backgroundMusicOn;
        }
	}
	
	public void Set ()
	{
        PlayerPrefsReader.backgroundMusicOn = !toggle.value;
        foreach (GameObject backgroundMusic in backgroundMusics)
        {
            backgroundMusic.audio.mute = PlayerPrefsReader.backgroundMusicOn;
        }
	}

	public void Switch()
	{
        // Flips the flag without updating the toggle.
        PlayerPrefsReader.backgroundMusicOn = !PlayerPrefsReader.backgroundMusicOn;
        foreach (GameObject backgroundMusic in backgroundMusics)
        {
			backgroundMusic.audio.mute = PlayerPrefsReader.backgroundMusicOn;
        }
	}
}
