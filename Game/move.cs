/*
 * Slides inXYZ toward atXYZ each frame while StartMove is true, easing in because it lerps from
 * the current position. On arrival it re-enables the attack tips and, for a monster, moves inXYZ's
 * first child under atXYZ, resumes its MonsterCard animator and starts its attack a second later.
 */
using UnityEngine;
using System.Collections;

public class move : MonoBehaviour
{
	public float lerp=0.0f;
	public float speed;
	public bool StartMove=true;
	public Transform inXYZ ;
	public Transform atXYZ;
	public bool isMonster ;
	public mouseclick GC;

	public virtual void Start (){
		GC = GameObject.Find ("Main Script").GetComponent(typeof(mouseclick)) as mouseclick;
	}
	public virtual void Update (){
		if (StartMove) {
			StartCoroutine(switchMOVE());
		}
	}
	public virtual IEnumerator switchMOVE (){
		lerp += Time.deltaTime * speed *0.1f;
		lerp = Mathf.Clamp01(lerp);
		inXYZ.position = Vector3.Lerp(inXYZ.position,atXYZ.position,lerp);
		float distance = Vector3.Distance(inXYZ.position,atXYZ.position);
		if(distance<0.1f){
			StartMove=false;
			mouseclick.ATKTips=true; //畫面上的箭頭開啟
			if(isMonster==true&&inXYZ.childCount>0){
				inXYZ.GetChild(0).parent =atXYZ;
				MonsterCard M=GameObject.Find(atXYZ.name).GetComponentInChildren(typeof(MonsterCard)) as MonsterCard;
				M.MonsterAni.speed =1;
				yield return new WaitForSeconds(1);
				StartCoroutine(M.Attack()); //怪物開始攻擊
			}
			
			
		}
	}
}
