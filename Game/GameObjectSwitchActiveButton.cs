/*
 * Toggles activeGameObject and uses the static disableSelf, shared by every instance, to manage
 * TouchCard. An instance with ifIsOK false that opens its object hides TouchCard, and an instance
 * with ifIsOK true clicked afterwards shows it again.
 */
using UnityEngine;

public class GameObjectSwitchActiveButton : MonoBehaviour 
{
	[SerializeField]
	private GameObject activeGameObject;

	[SerializeField]
	private GameObject TouchCard;

	[SerializeField]
	private static int disableSelf;

	[SerializeField]
	private bool ifIsOK = false;

	public void Click()
	{
		activeGameObject.SetActive (!activeGameObject.activeSelf);

		//触摸屏
		if (ifIsOK == false && activeGameObject.activeSelf == true) 
		{
			disableSelf = 1;
		}
		if (disableSelf == 1 && ifIsOK) 
		{
			disableSelf = 0;
			TouchCard.SetActive (true);
		} 
		if (disableSelf == 1) 
		{
			TouchCard.SetActive (false);
		}
	}
}
