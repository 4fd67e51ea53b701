/*
 * Lights each card's skill tip when its Angry reaches 6 and fires that card's Skill coroutine when
 * the lit tip is clicked. Clicks only work while PlayerCard.AllSkill is set, which
 * FightSystem.PKWin turns on.
 */
using UnityEngine;

[System.Serializable]
public class SkillClick : MonoBehaviour
{
	public PlayerCard Lead;
	public PlayerCard Part01;
	public PlayerCard Part02;

	public Transform LeadSkiTip;
	public Transform Part01SkiTip;
	public Transform Part02SkiTip;
	// Use this for initialization
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		// Looks up any card reference still missing under inPos01 to inPos03, retrying each frame
		// until it is found.
		if(!Lead)
			Lead = GameObject.Find("inPos01").GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;
		if(!Part01)
			Part01 = GameObject.Find("inPos02").GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;
		if(!Part02)
			Part02 = GameObject.Find("inPos03").GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;
		if(Lead.Angry >=6)
			LeadSkiTip.gameObject.SetActive(true);
		// Partner tips also need the matching mouseclick flag. Update only turns tips on; only a
		// skill click hides them again.
		if(mouseclick.Player02 && Part01.Angry >=6)
			Part01SkiTip.gameObject.SetActive(true);
		if(mouseclick.Player03 && Part02.Angry >=6)
			Part02SkiTip.gameObject.SetActive(true);
	}
	public void LeadSkill () {
		if(LeadSkiTip.active && PlayerCard.AllSkill){
			LeadSkiTip.gameObject.SetActive(false);
			StartCoroutine(Lead.Skill());
		}
	}
	public void Part01Skill () {
		if(Part01SkiTip.active && PlayerCard.AllSkill){
			Part01SkiTip.gameObject.SetActive(false);
			StartCoroutine(Part01.Skill());
		}
	}
	public void Part02Skill () {
		if(Part02SkiTip.active&& PlayerCard.AllSkill){
			Part02SkiTip.gameObject.SetActive(false);
			StartCoroutine(Part02.Skill());
		}
	}
}
