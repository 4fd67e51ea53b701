using UnityEngine;

/// <summary>
/// Rage bar of the lead card: its Angry over the rage a skill needs.
/// </summary>
[System.Serializable]
public class angry : MonoBehaviour
{
	public Transform LeadPos;
	public UISlider angrySlider;
	public PlayerCard nowPLAYER;
	public float allangry;
	public float nowangry;
	public void Start () {
	}
	// Update is called once per frame
	public void Update () {		
		// The lead is found from LeadPos, as bloodslid finds it; SkillClick lights a skill at 6.
		if(nowPLAYER){
			allangry=6;
			nowangry=nowPLAYER.Angry;
			angrychange();
		}
		else
			nowPLAYER = LeadPos.GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;
	}
	public void angrychange () {
		angrySlider.value = (nowangry/allangry);
	}
}
