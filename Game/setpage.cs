/*
 * Switches among four UI pages so exactly one is active: Start shows the map page, and each choice
 * method activates its own page and hides the other three.
 */
using UnityEngine;

public class setpage : MonoBehaviour
{
  
	public Transform MapPage ;
	public Transform BornPage ;
	public Transform TeamPage ;
	public Transform setPage;
	
	public virtual void Start (){ //使用Ui按鈕切換顯示的請單
		MapPage.gameObject.SetActive (true);
		BornPage.gameObject.SetActive (false);
		TeamPage.gameObject.SetActive (false);
		setPage.gameObject.SetActive (false);

	}
	/// <summary>
	/// Each choice sets all four pages, so the result does not depend on which page was showing
	/// before.
	/// </summary>
	public virtual void MapChoice (){ //使用Ui按鈕切換顯示的請單
		MapPage.gameObject.SetActive (true);
		BornPage.gameObject.SetActive (false);
		TeamPage.gameObject.SetActive (false);
		setPage.gameObject.SetActive (false);
	}
	public virtual void BornChoice (){ //使用Ui按鈕切換顯示的請單
		MapPage.gameObject.SetActive (false);
		BornPage.gameObject.SetActive (true);
		TeamPage.gameObject.SetActive (false);
		setPage.gameObject.SetActive (false);
	}
	public virtual void TeamChoice (){ //使用Ui按鈕切換顯示的請單
		MapPage.gameObject.SetActive (false);
		BornPage.gameObject.SetActive (false);
		TeamPage.gameObject.SetActive (true);
		setPage.gameObject.SetActive (false);
	}
	public virtual void SetChoice (){ //使用Ui按鈕切換顯示的請單
		MapPage.gameObject.SetActive (false);
		BornPage.gameObject.SetActive (false);
		TeamPage.gameObject.SetActive (false);
		setPage.gameObject.SetActive (true);
	}
}
