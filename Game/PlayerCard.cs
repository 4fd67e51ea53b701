using UnityEngine;
using System.Collections;

/// <summary>
/// The hero card in a slot inPos01 to inPos03: the hero's counterpart of MonsterCard. It attacks the
/// monster in MonsPos01, opens the PK duel inside that monster's PK window, takes the monsters'
/// hits and builds rage for its skill.
/// </summary>
[System.Serializable]
public class PlayerCard : MonoBehaviour {

	/// <summary>
	/// Skills unlock for every card once a PK duel is won.
	/// </summary>
	public static bool AllSkill;

	public string PlayerName;

	/// <summary>
	/// "Wizard" adds FightSystem's heal to a won duel.
	/// </summary>
	public string PlayerType;

	/// <summary>
	/// "Skill" while the skill plays, which MonsterCard.Die waits for; "Standby" otherwise.
	/// </summary>
	public string PlayerNow;

	public int PlayerBlood;

	/// <summary>
	/// 0 is the attack, 1 the skill's attack and 2 the full blood that bloodslid reads.
	/// </summary>
	public int[] MyStory;

	public float CDtimer;

	public int Angry;

	/// <summary>
	/// Shake state set by MonsterCard: 1 captures the shake points, 3 shakes, 0 stops.
	/// </summary>
	public int HurtAc;

	public Vector3 a;

	public Vector3 b;

	public float lerp = 0.1f;

	public float speed = 0.5f;

	public GameTimer GTimer;

	private bool reachedA;

	public virtual void Start() {
		GTimer = (GameTimer)GameObject.Find("Time").transform.GetComponentInChildren(typeof(GameTimer));
	}

	public virtual void Update() {
		if (HurtAc == 1) {
			a = transform.position + new Vector3(0.5f, 0, 0);
			b = transform.position - new Vector3(0.5f, 0, 0);
			HurtAc = 3;
		} else if (HurtAc == 3) {
			// The same shake as MonsterCard.HurtSet: toward a, toward b once a is reached, and back.
			lerp = Mathf.Clamp01(lerp + Time.deltaTime * speed);
			if (Vector3.Distance(transform.position, a) < 0.05f) reachedA = true;
			if (Vector3.Distance(transform.position, b) < 0.05f) reachedA = false;
			transform.position = Vector3.Lerp(transform.position, reachedA ? b : a, lerp);
		}
	}

	/// <summary>
	/// The monster in MonsPos01 takes the attack less its MonsterDEF; inside its PK window the hit
	/// opens the duel instead, and the battle timer stops until the duel ends.
	/// </summary>
	public virtual IEnumerator Attack() {
		ATKMove dash = (GetComponent(typeof(ATKMove)) ?? transform.parent.GetComponent(typeof(ATKMove))) as ATKMove;
		if (dash)
			dash.StartMove = true;
		MonsterCard monster = FrontMonster();
		if (!monster)
			yield break;
		if (monster.PK) {
			monster.PKTime();
			if (FightSystem.ATKSwitch) {
				GameTimer.TimerSwitch = false;
				((FightSystem)GameObject.Find("UI Script").transform.GetComponentInChildren(typeof(FightSystem))).ReadyStart();
			}
		} else {
			yield return StartCoroutine(monster.BloodDown(MyStory[0] - monster.MonsterDEF));
		}
	}

	/// <summary>
	/// A stronger hit on the monster in MonsPos01, shown through SkillShow's overlay; rage goes back
	/// to 0.
	/// </summary>
	public virtual IEnumerator Skill() {
		PlayerNow = "Skill";
		Angry = 0;
		SkillShow show = (SkillShow)GameObject.Find("UI Script").transform.GetComponentInChildren(typeof(SkillShow));
		show.Inter();
		MonsterCard monster = FrontMonster();
		if (monster)
			StartCoroutine(monster.BloodDown(MyStory[1] - monster.MonsterDEF));
		yield return new WaitForSeconds(1.5f);
		show.Outer();
		PlayerNow = "Standby";
	}

	public virtual void AngryUp() {
		Angry++;
	}

	/// <summary>
	/// At 0 blood a teammate leaves its slot; the lead stays at 0, which ends the monster's cycle.
	/// </summary>
	public virtual IEnumerator BloodDown(int b) {
		if (!GameTimer.TimerSwitch)
			yield return StartCoroutine(GTimer.TimeStop());
		PlayerBlood = Mathf.Max(PlayerBlood - b, 0);
		if (PlayerBlood == 0 && transform.parent.name != "inPos01")
			Destroy(gameObject);
	}

	/// <summary>
	/// Puts the card back onto its slot after a shake.
	/// </summary>
	public virtual void positionRE() {
		transform.position = transform.parent.position;
	}

	private MonsterCard FrontMonster() {
		return GameObject.Find("MonsPos01").transform.GetComponentInChildren(typeof(MonsterCard)) as MonsterCard;
	}
}
