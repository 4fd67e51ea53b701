using UnityEngine;

public class ShowGUIInformation : MonoBehaviour {

	private void Show () {

	}
}
