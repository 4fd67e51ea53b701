using UnityEngine;

/// <summary>
/// Rage bar fields; no update logic yet.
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
	}
	public void angrychange () {
	}
}
