/*
 * Advances saved level progress after a win, copies the chosen level and teammates into NoteCode,
 * and shows the start screen.
 */
using UnityEngine;

[System.Serializable]
public class informationSet : MonoBehaviour
{
	public Transform StartLogo;
	public Transform StartButton;

	public void Start () {
		
	}
	public void WinLevel () {
		// At or past AllLevel, both counters are clamped to AllLevel.
		if(PlayerPrefsReader.finishedLevel>= PlayerPrefsReader.AllLevel){
		PlayerPrefsReader.goLevel=PlayerPrefsReader.AllLevel;
		PlayerPrefsReader.finishedLevel=PlayerPrefsReader.AllLevel;
		Memo.memories = PlayerPrefsReader.finishedLevel;
		Debug.Log(Memo.memories);
		}
		else{
			// Playing the furthest unlocked level unlocks the next and moves to it; replaying an
			// earlier one only steps goLevel forward, never taking finishedLevel back.
			if(PlayerPrefsReader.goLevel== PlayerPrefsReader.finishedLevel){
				// For example, with AllLevel 10 and both counters at 3, both become 4 and memories
				// becomes 4. Replaying level 1 with finishedLevel 3 sets goLevel to 2 and memories
				// to 3.
				PlayerPrefsReader.finishedLevel=PlayerPrefsReader.goLevel+1;
				PlayerPrefsReader.goLevel = PlayerPrefsReader.finishedLevel;
				Memo.memories = PlayerPrefsReader.finishedLevel;
				Debug.Log(Memo.memories);
			}
			else{
				PlayerPrefsReader.goLevel+=1;
				Memo.memories = Mathf.Max(PlayerPrefsReader.goLevel, PlayerPrefsReader.finishedLevel);
				Debug.Log(Memo.memories);
			}
		}
	}
	/// <summary>
	/// Same clamp as WinLevel. On the furthest level it raises only finishedLevel and leaves
	/// goLevel in place; a replayed level changes nothing.
	/// </summary>
	public void WinBack () {
		Debug.Log(Memo.memories);
		if(PlayerPrefsReader.finishedLevel>= PlayerPrefsReader.AllLevel){
			PlayerPrefsReader.goLevel=PlayerPrefsReader.AllLevel;
			PlayerPrefsReader.finishedLevel=PlayerPrefsReader.AllLevel;
			Memo.memories = PlayerPrefsReader.finishedLevel;
			Debug.Log(Memo.memories);
		}
		else{
			if(PlayerPrefsReader.goLevel== PlayerPrefsReader.finishedLevel){
				PlayerPrefsReader.finishedLevel=PlayerPrefsReader.finishedLevel+1;
				Memo.memories = PlayerPrefsReader.finishedLevel;
				Debug.Log(Memo.memories);
			}
		}
	}
	public void ReadyBattle () {
		// Copies the current selection into NoteCode's statics.
		NoteCode.GoLevelJS = PlayerPrefsReader.goLevel;
		NoteCode.teammate0IndexJS = PlayerPrefsReader.teammate0Index; 
		NoteCode.teammate1IndexJS = PlayerPrefsReader.teammate1Index;
		NoteCode.teammate2IndexJS = PlayerPrefsReader.teammate2Index;
		Debug.Log("GoLevelJS : "+ NoteCode.GoLevelJS+"teammate0IndexJS : "+ NoteCode.teammate0IndexJS+"teammate1IndexJS : "+ NoteCode.teammate1IndexJS+"teammate2IndexJS : "+ NoteCode.teammate2IndexJS);
	}
	public void StartSceneStory () {
		StartLogo.gameObject.SetActive(true);
		StartButton.gameObject.SetActive(true);
	}
}
