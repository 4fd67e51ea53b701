/*
 * Moves the object to an attack point and, half a second after arriving, snaps it back. Start
 * clears StartMove; once it is set again, the first Update moves inXYZ to the current position,
 * later ones step toward atXYZ, and within 0.1 Back restores it and clears noteYes.
 */
using UnityEngine;
using System.Collections;

public class ATKMove : MonoBehaviour
{
	public float lerp=0.0f;
	public float speed;
	public bool StartMove=true;
	public bool noteYes;
	public Transform inXYZ ;
	public Transform atXYZ;
	
	public virtual void Start (){
		StartMove = false;
	}
	public virtual void Update (){
		if (StartMove) {
			note();
		}

	}
	public virtual void note (){ //紀錄移動前自己的位置
		if(noteYes==false){
			inXYZ.position = transform.position;
			noteYes = true;
		}else{
			ATKMoveGo();
		}

	}
	public virtual void ATKMoveGo (){ //移動到攻擊位置

		// Example: at speed 2, lerp gains 2 per second and reaches 1 in about 0.5 s.
		lerp += Time.deltaTime * speed;
		lerp = Mathf.Clamp01(lerp);
		transform.position = Vector3.Lerp(inXYZ.position,atXYZ.position,lerp);
		float distance = Vector3.Distance(transform.position,atXYZ.position);
		if(distance<0.1f){ //抵達目的地
			StartMove=false;
			// Back to 0, so the next attack starts from the start point.
			lerp = 0.0f;
			StartCoroutine(Back());
			
		}

	}
	public virtual IEnumerator Back (){ //移動回去記錄的原本位置
		yield return new WaitForSeconds(0.5f);
		transform.position = inXYZ.position;
		noteYes = false;
		
	}
}
