/*
 * Shows one health bar as current blood over MyStory[2]. It tracks the lead card under LeadPos
 * unless ItsBos is set, and then it tracks a boss card.
 */
using UnityEngine;

[System.Serializable]
public class bloodslid : MonoBehaviour
{
	public Transform LeadPos;
	public Transform BigPos;
	public UISlider bloodSlider;
	public PlayerCard nowPLAYER;
	public float allblood;
	public float nowblood;
	public MonsterCard nowBOSS;
	public bool ItsBos;

	public void Start () {
	}
	// Update is called once per frame
	public void Update () {		
		if(nowPLAYER){
			allblood=nowPLAYER.MyStory[2];
			nowblood=nowPLAYER.PlayerBlood;
			bloodchange();
		}
		else if(!ItsBos)
			nowPLAYER = LeadPos.GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;



		// A boss first found under BigPos is re-fetched from MonsPos01 on each later frame. It
		// writes after the player branch, so the boss value shows whenever both are set.
		if(nowBOSS){
			nowBOSS = GameObject.Find("MonsPos01").transform.GetComponentInChildren(typeof(MonsterCard)) as MonsterCard;
			allblood=nowBOSS.MyStory[2];
			nowblood=nowBOSS.MonsterBlood;
			bloodchange();
		}
		else if( !nowBOSS && ItsBos ){
			nowBOSS = BigPos.GetComponentInChildren(typeof(MonsterCard)) as MonsterCard;
			if(nowBOSS){
				allblood=nowBOSS.MyStory[2];
				nowblood=nowBOSS.MonsterBlood;
				bloodchange();
			}
		}
	}
	public void bloodchange () {
		bloodSlider.value = (nowblood/allblood);
	}
}
