/*
 * Static slots that informationSet.ReadyBattle fills with the chosen level and the three teammate
 * indices.
 */
using UnityEngine;

[System.Serializable]
public class NoteCode : MonoBehaviour
{
	[System.NonSerialized]
	public  static  int GoLevelJS;
	[System.NonSerialized]
	public  static  int teammate0IndexJS;
	[System.NonSerialized]
	public  static  int teammate1IndexJS;
	[System.NonSerialized]
	public  static  int teammate2IndexJS;

	public void Start () {
	}
	public void Update () {
	}
}
