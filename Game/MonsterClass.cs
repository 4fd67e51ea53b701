/*
 * Base for monsters: holds the stats, animator, effect prefabs and battle state that a subclass
 * such as MonsterCard reads and writes. Each battle step is a virtual method whose body here does
 * nothing, so a plain MonsterClass neither attacks nor takes damage.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MonsterClass : MonoBehaviour {
	
	public string MonsterName;
	
	public int MonsterID;
	
	public Animator MonsterAni;
	
	public float AniATKTimer;
	
	public float AniStandbyTimer;
	
	public string MonsterType;
	
	public string NowType;
	
	public Transform[] MonsterATK;
	
	public int MonsterDEF;
	
	public int MonsterBlood;
	
	public float CDtimer;
	
	public string PKPic;
	
	public Transform[] SKillAni;
	
	public int[] MyStory;

    /// <summary>
    /// Marks when PKTime may show the fight picture; MonsterCard raises it before each attack and
    /// clears it afterwards.
    /// </summary>
    public bool PK;
 
    public virtual void Main ()  {
	}
	
	public virtual void Start() {
	}

	
	public virtual void Update() {
	}


	public virtual IEnumerator Attack() {
		yield break;
	}
	
	public virtual void Skill() {
	}
	
	public virtual void Standby() {
	}
	
	public virtual void random() {
	}
	
	public virtual void PKTime () {
	}
	
	public virtual IEnumerator PlayTimer ( float t, string N) {
		yield break;
	}

	
	public virtual IEnumerator clear() {
		yield break;
	}
	
	public virtual IEnumerator BloodDown (int b) {
		yield break;
	}

	public virtual void PositionSet(){
	}
	
	public virtual void HurtSet() {
	}

    public virtual void positionRE()
    {
	}

    public virtual IEnumerator Die()
    {
        yield break;
    }
}
