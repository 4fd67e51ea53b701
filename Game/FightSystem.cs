/*
 * Runs a tug-of-war duel: player clicks push fightView right, a monster step every 0.1 s pushes it
 * left, and a five-second countdown ends it as a loss. Passing x > 1 wins and x < -6 loses. Either
 * way clock() hides the duel, resets fightView to x = -2 and calls PKWin or PKLose. FightStart
 * starts the countdown and sets the static MonSwit, which Update uses to start the monster loop.
 * The static ATKSwitch gates every push, and clearing it ends the duel.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FightSystem : MonoBehaviour
{
	public Transform fightPic;
	public Transform StartPic;
	public Transform fightView;
	[System.NonSerialized]
	public static bool ATKSwitch;
	[System.NonSerialized]
	public static bool MonSwit;
	[System.NonSerialized]
	public static  int ClickNum;
	public bool  ClickYes = true;

	public bool  PlayerWin;
	public int End;

	public Transform ClickShow;
	public float  X;
	public float  Y;
	public float distanceFromCamera;

	public PlayerCard PKPlayer;

	public Transform[] ReplyTip;
	public Transform[] ReplyPic;
	public Transform ShowParent;

	public float  TimeSet = 5.0f;
	public UISlider TimeSlide  ;
	public UISprite TimeNum;
	public bool  TimeGO;

	public void Start() {
		ShowParent = GameObject.Find("touch").transform;
		TimeSet = 5.0f;
	}
	public void Update() {
		
		if(fightPic){
			// The slider shows remaining time as a fraction of 5 s.
			TimeSlide.value = TimeSet / 5.0f;
			if(TimeSet >=0){
				if(TimeGO)
				TimeSet -= Time.deltaTime;
			}
			if(fightView.position.x  > 1.0f){
				ATKSwitch = false;
				PlayerWin = true;
				StartCoroutine(clock());
			}
			if(fightView.position.x < -6.0f){
				ATKSwitch = false;
				PlayerWin = false;
				StartCoroutine(clock());
			}
			if(MonSwit)
				MonsterFight();
		}
	}

	public void FightStart() {
		StartPic.gameObject.SetActive(false);
		TimeGO = true;
		StartCoroutine(TimeKit());
		MonSwit = true;
	}
	public void ReadyStart() {
		StartPic.gameObject.SetActive(true);
	}
	/// <summary>
	/// Changes the counter sprite at 0, 0.6, 1.6, 2.6, 3.6 and 4.6 s, then forces a loss result. If
	/// the duel already ended, End is past 2 and PKLose does nothing more.
	/// </summary>
	public IEnumerator TimeKit()
	{
		TimeNum.spriteName = "PK_Time_02_01";
		yield return new WaitForSeconds(0.6f);
		TimeNum.spriteName = "PK_Time_02_02";
		yield return new WaitForSeconds(1f);
		TimeNum.spriteName = "PK_Time_02_03";
		yield return new WaitForSeconds(1f);
		TimeNum.spriteName = "PK_Time_02_04";
		yield return new WaitForSeconds(1f);
		TimeNum.spriteName = "PK_Time_02_05";
		yield return new WaitForSeconds(1f);
		TimeNum.spriteName = "PK_Time_02_06";
		ATKSwitch = false;
		PlayerWin = false;
		StartCoroutine(clock());
	}

	public void PlayerFight(){
		X = Input.mousePosition.x;
		Y = Input.mousePosition.y;
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(X,Y,0));
		mousePos = new Vector3(mousePos.x,mousePos.y,0);
		// From ClickNum 0, two clicks each push 0.2. After that ClickNum toggles between 2 and 1,
		// so only every other click pushes.
		if(ATKSwitch){
		if(ClickNum<2){
			Vector3 viewPos = fightView.position;
			viewPos.x += 0.2f;
			fightView.position = viewPos;
			ClickNum +=1;
		}
		else
			ClickNum-=1;
		}
	}

	public void MonsterFight () {
		// Clearing MonSwit makes Update start the loop only once. After that, clock() re-enters
		// here every 0.1 s and moves 0.05 per step, about 0.5 units a second.
		MonSwit = false;
		if(ATKSwitch){
			Vector3 viewPos = fightView.position;
			viewPos.x -= 0.05f;
			fightView.position = viewPos;
			StartCoroutine(clock());
		}

	}
	public IEnumerator clock(){
		yield return new WaitForSeconds(0.1f);
		if(ATKSwitch)
			MonsterFight();
		else{
			// End goes up by 1 here and by 1 in PKWin or PKLose, so the first ending reaches 2 and
			// fires the outcome. Later endings push End past 2 and do nothing.
			End += 1;
			if(PlayerWin){
				PKWin();
			}
			else{
				PKLose();
			}
			fightPic.gameObject.SetActive(false);
			Vector3 viewPos = fightView.position;
			viewPos.x = -2.0f;
			fightView.position = viewPos;

		}
	}

	public void PKWin () {
		End+=1;
		if(End==2)
		{
			End+=1;		
			PKPlayer = GameObject.Find("inPos01").transform.GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;
			PlayerCard.AllSkill = true;
			StartCoroutine(PKPlayer.Skill());
			StartCoroutine(SpecialSkill());
			GameTimer.TimerSwitch = true;
		}
	}

	/// <summary>
	/// Only for a Wizard: after 3 s, three clones are found by Unity's "(Clone)" name suffix. Each
	/// of the three cards' blood is raised by half and capped at 100, e.g. 70 becomes 105 and then
	/// 100, and 41 becomes 61.5, truncated to 61.
	/// </summary>
	public IEnumerator SpecialSkill () {
		if(PKPlayer.PlayerType=="Wizard")
		{
			ReplyTip[0].gameObject.SetActive(true);
			ReplyTip[1].gameObject.SetActive(true);
			ReplyTip[2].gameObject.SetActive(true);
			yield return new WaitForSeconds(3f);
				(Instantiate(ReplyPic[0])as Transform).parent = ShowParent;
				(Instantiate(ReplyPic[1])as Transform).parent = ShowParent;
				(Instantiate(ReplyPic[2])as Transform).parent = ShowParent;
			GameObject.Find(ReplyPic[0].name +"(Clone)").transform.localScale = new Vector3(1,1,1);
			GameObject.Find(ReplyPic[1].name +"(Clone)").transform.localScale = new Vector3(1,1,1);
			GameObject.Find(ReplyPic[2].name +"(Clone)").transform.localScale = new Vector3(1,1,1);
			
			PlayerCard PKPlayer02 = GameObject.Find("inPos02").transform.GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;
			PlayerCard PKPlayer03 = GameObject.Find("inPos03").transform.GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;
			PKPlayer.PlayerBlood = (int)(PKPlayer.PlayerBlood + ( PKPlayer.PlayerBlood *0.5f));
			PKPlayer02.PlayerBlood = (int)(PKPlayer02.PlayerBlood + (PKPlayer02.PlayerBlood *0.5f));
			PKPlayer03.PlayerBlood = (int)(PKPlayer03.PlayerBlood + (PKPlayer03.PlayerBlood *0.5f));
			if(PKPlayer.PlayerBlood>100)
				PKPlayer.PlayerBlood = 100;
			if(PKPlayer02.PlayerBlood>100)
				PKPlayer02.PlayerBlood = 100;
			if(PKPlayer03.PlayerBlood>100)
				PKPlayer03.PlayerBlood = 100;
			ReplyTip[0].gameObject.SetActive(false);
			ReplyTip[1].gameObject.SetActive(false);
			ReplyTip[2].gameObject.SetActive(false);
		}

	}

	public void PKLose () {
		End+=1;
		if(End==2)
		{
			End+=1;
			MonsterCard enemyPK = GameObject.Find("MonsPos01").transform.GetComponentInChildren(typeof(MonsterCard)) as MonsterCard;
			StartCoroutine(enemyPK.Attack());
			GameTimer.TimerSwitch = true;
		}
	}
}
