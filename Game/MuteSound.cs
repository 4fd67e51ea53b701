/*
 * Mutes every object tagged Sound while soundOn is true and sets NGUITools.soundVolume to 0;
 * otherwise it unmutes them and sets the volume to 1. The toggle shows the inverse of soundOn.
 */
using UnityEngine;

public class MuteSound : MonoBehaviour 
{
	[SerializeField]
	private UIToggle toggle;

	private static GameObject[] sounds;

	void OnEnable ()
	{
		toggle.value = !PlayerPrefsReader.soundOn;
		// Stored in a static array reused by Set and Switch until the next OnEnable.
		sounds = GameObject.FindGameObjectsWithTag("Sound");
		foreach (GameObject sound in sounds)
		{
			sound.audio.mute = PlayerPrefsReader.soundOn;
		}
		if (PlayerPrefsReader.soundOn == true)
		{
			NGUITools.soundVolume = 0;
		}
		else
		{
			NGUITools.soundVolume = 1;
		}
	}
	
	public void Set ()
	{
        PlayerPrefsReader.soundOn = !toggle.value;
        foreach (GameObject sound in sounds)
        {
            sound.audio.mute = PlayerPrefsReader.soundOn;
        }
		if (PlayerPrefsReader.soundOn == true)
		{
			NGUITools.soundVolume = 0;
		}
		else
		{
			NGUITools.soundVolume = 1;
		}
	}

	public void Switch()
	{
		// Flips soundOn without moving the toggle to match.
		PlayerPrefsReader.soundOn = !PlayerPrefsReader.soundOn;
		foreach (GameObject sound in sounds)
		{
			sound.audio.mute = PlayerPrefsReader.soundOn;
		}
		if (PlayerPrefsReader.soundOn == true)
		{
			NGUITools.soundVolume = 0;
		}
		else
		{
			NGUITools.soundVolume = 1;
		}
	}
}
