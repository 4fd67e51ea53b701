/*
 * Pauses by forcing Time.timeScale from the static PauseYet every frame; the pause button is
 * disabled until PauseEverClick resumes.
 */
using UnityEngine;

[System.Serializable]
public class SetClick : MonoBehaviour
{
	public Transform FightBG;
	public FightSystem fightS;
	[System.NonSerialized]
	public static bool PauseYet;

	public UIButton PauseButton ;
	public Transform  PausePic;
	public void Start () {
	}
	public void Update () {
		if(PauseYet)
			Time.timeScale = 0;
		else
			Time.timeScale = 1;
	}
	public void GamePauseClick () {
		if(!PauseYet){
		PauseYet = true;
		PauseButton.isEnabled = false;
		PausePic.gameObject.SetActive(true);
		}
	}
	public void PauseEverClick () {
		PauseButton.isEnabled = true;
		PauseYet = false;
		PausePic.gameObject.SetActive(false);
	}
}
