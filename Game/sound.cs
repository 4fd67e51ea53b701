/*
 * Plays soundplay[whatisplay] once on the Update after playcheck is set; stay sets it after
 * staytime seconds. The static index is shared by every instance.
 */
using UnityEngine;
using System.Collections;


[RequireComponent(typeof(AudioSource))]
public class sound : MonoBehaviour
{
	public AudioClip[] soundplay;
	public static int whatisplay;
	public int staytime;
	public bool playcheck = false;
	
	public virtual void Start (){
	
	}
	public virtual void Update (){
		if(playcheck==true){
			audio.PlayOneShot( soundplay[whatisplay]);
			playcheck=false;
		}

	}
	public virtual IEnumerator stay (){
		yield return new WaitForSeconds ( staytime );
		playcheck = true;
	}
}
