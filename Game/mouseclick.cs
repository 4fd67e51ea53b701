/*
 * Drives the three player cards' attack cooldowns and attack input. Each Update finds the cards
 * under inPos01 to inPos03, copies a card's CDtimer into its aLLCD once, advances the static nowCD
 * timers and their sliders, and shows a slot's attack tip when its slider is full and ATKTips
 * allows. A left click on a PlayModel hit while FightSystem.ATKSwitch is false stores that card in
 * PlayWHO, and ATKmoment attacks only if the slot's tip is showing, then ATTtimer restarts its
 * cooldown.
 */
using UnityEngine;

public class mouseclick : MonoBehaviour
{
	private RaycastHit hit;
	public static PlayerCard PlayWHO;
	public Transform ATKTip01;
	public Transform ATKTip02;
	public Transform ATKTip03;
	public static bool ATKTips=true;
	public bool ATK01=true;
	public bool ATK02=true;
	public bool ATK03=true;
	public bool Dead02;
	public bool Dead03;
	public float PlayerTime;
	// 冷卻倒數
	public static float nowCD01;
	public float aLLCD01=0;
	public static float nowCD02;
	public float aLLCD02=0;
	public static float nowCD03;
	public float aLLCD03=0;
	public Camera MainCA;
	// 冷卻介面
	public UISlider CDSlider01;
	public UISlider CDSlider02;
	public UISlider CDSlider03;


	public static PlayerCard Player02 ;
	public static PlayerCard Player03 ;

	public virtual void Start (){
		ATKTip01.gameObject.SetActive (false);
		ATKTip02.gameObject.SetActive (false);
		ATKTip03.gameObject.SetActive (false);
	}
	public virtual void Update (){

		Player02=GameObject.Find ("inPos02").GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;
		Player03=GameObject.Find ("inPos03").GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;


		// An aLLCD of 0 means the total is unread; it is copied from the card's CDtimer once and
		// the countdown restarts from 0.
		if (aLLCD01 == 0) {
			aLLCD01 = (GameObject.Find ("inPos01").GetComponentInChildren(typeof(PlayerCard)) as PlayerCard).CDtimer;
			nowCD01 = 0;
		}

		if (Player02 && !Dead02) {
			if (aLLCD02 == 0) {
				aLLCD02 = Player02.CDtimer;
				nowCD02 = 0;

			}
		} else if(!Dead02) {
			Dead02=true;
			CloseTip(2);
		}
		if (Player03) {
			if (aLLCD03 == 0) {
				aLLCD03 = Player03.CDtimer;
				nowCD03 = 0;
			}

		}else if(!Dead03) {
			Dead03=true;
			CloseTip(3);
		}

		// Example: with aLLCD01 of 5, after 2.5 s of frames nowCD01 is 2.5 and the slider shows
		// 0.5.
		if (nowCD01 != aLLCD01) {
			nowCD01 += Time.deltaTime;
			CDSlider01.value=nowCD01/aLLCD01;
		}
		if (nowCD02 != aLLCD02) {
			nowCD02 += Time.deltaTime;
			CDSlider02.value=nowCD02/aLLCD02;
		}
		if (nowCD03 != aLLCD03) {
			nowCD03 += Time.deltaTime;
			CDSlider03.value=nowCD03/aLLCD03;
		}

		if(CDSlider01.value==1&&ATKTips==true)ATKTip01.gameObject.SetActive (true);
		if(CDSlider02.value==1&&ATKTips==true&&!Dead02)ATKTip02.gameObject.SetActive (true);
		if(CDSlider03.value==1&&ATKTips==true&&!Dead03)ATKTip03.gameObject.SetActive (true);
		// Clearing ATKTips hides the tips of living cards; a dead second card's tip was destroyed,
		// so it is skipped.
		if(ATKTips==false){
			ATKTip01.gameObject.SetActive (false);
			if(!Dead02)ATKTip02.gameObject.SetActive (false);
			if(!Dead03)ATKTip03.gameObject.SetActive (false);
		}

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);	
		// The parent's name, inPos01 to inPos03, selects both the card and its slot.
		if(Physics.Raycast(ray,out hit) && hit.transform.tag=="PlayModel" && Input.GetMouseButtonDown(0)&&FightSystem.ATKSwitch==false){
			PlayWHO=GameObject.Find(hit.transform.parent.name).GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;
			ATKmoment (hit.transform.parent.name);
		}


	}
	/// <summary>
	/// Slot 2's tip object is destroyed, while slot 3's is only hidden.
	/// </summary>
	public virtual void CloseTip (int DeadOne){
		if(DeadOne==2){
			Debug.Log("2DEAD");
			Destroy(ATKTip02.gameObject);
		}
		if(DeadOne==3)ATKTip03.gameObject.SetActive (false);
	}
	public virtual void ATKmoment (string ParentName){
		// The tip's visibility acts as the ready flag, which Update sets once the cooldown is
		// full.
		if(ParentName=="inPos01"){
			if(ATKTip01.gameObject.activeSelf){
				ATKTip01.gameObject.SetActive (false);
				StartCoroutine(PlayWHO.Attack());
				PlayWHO.AngryUp();
				PlayerTime=PlayWHO.CDtimer;
				ATTtimer((int)PlayerTime,1);
			}
		}
		if(ParentName=="inPos02"){
			if(ATKTip02.gameObject.activeSelf ){
				ATKTip02.gameObject.SetActive (false);
				StartCoroutine(PlayWHO.Attack());
				PlayWHO.AngryUp();
				PlayerTime=PlayWHO.CDtimer;
				ATTtimer((int)PlayerTime,2);
			}
		}
		if(ParentName=="inPos03"){
			if(ATKTip03.gameObject.activeSelf ){
				ATKTip03.gameObject.SetActive (false);
				StartCoroutine(PlayWHO.Attack());
				PlayWHO.AngryUp();
				PlayerTime=PlayWHO.CDtimer;
				ATTtimer((int)PlayerTime,3);
			}
		}

	}
	/// <summary>
	/// Restarts a slot's cooldown by zeroing its nowCD; Update then counts it back up to aLLCD.
	/// </summary>
	public virtual void ATTtimer (int t, int who){//攻擊等待 三張卡分別計算
		if(who==1)nowCD01=0;
		else if(who==2)nowCD02=0;
		else if(who==3)nowCD03=0;
	}
}
