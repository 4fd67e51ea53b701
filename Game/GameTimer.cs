using UnityEngine;
using System.Collections;

/// <summary>
/// While TimerSwitch is false, TimeStop, TimeWait and TimeCheck call one another in a loop, adding
/// one to InGo about every 0.2 seconds; each waits for the next, so TimeStop ends once it is true.
/// </summary>
public class GameTimer : MonoBehaviour
{
	public static bool TimerSwitch = true ;
	public int InGo;
	
	public virtual void Start (){
	
	}
	public virtual IEnumerator TimeStop (){
		if(TimerSwitch==false){
			yield return new WaitForSeconds (0.1f );
			yield return StartCoroutine(TimeWait());
		}
		else { //TimerSwitch為true(什麼都不發生)
			yield return new WaitForSeconds(0.01f);
			yield break;
		}
	}
	public virtual IEnumerator TimeWait (){
		InGo ++;
		if(TimerSwitch==false){
			yield return new WaitForSeconds (0.1f );
			yield return TimeCheck();
		}
		else yield break;
	}
	public virtual Coroutine TimeCheck (){ //一退三檢查
		if(TimerSwitch==false){
			return StartCoroutine(TimeStop());
		}
		else {
			return null;
		}
	}
}
