/*
 * The private Show method opens the information screen through the shared GUIControler instance.
 */
using UnityEngine;

public class ShowGUIInformation : MonoBehaviour {

	private void Show () {
		GUIControler.theOneGUIControler.ActiveInformation ();
	}
}
