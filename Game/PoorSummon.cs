/*
 * Summon loads the owned-character list and appends one character, with an ID picked uniformly
 * from randomIDs and a level from randomLevels. It saves the whole list back, records the new ID
 * as the one to show, and opens the information screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoorSummon : MonoBehaviour {

	private int[] randomIDs = new int[] {1, 2, 3};

	private int[] randomLevels = new int[] {1};

	public void Summon () {
		List<idAndLevel> ids = new List<idAndLevel> (PlayerPrefsReader.idAndLevels);
		idAndLevel id = new idAndLevel (RandomID (), RandomLevel ());
		ids.Add (id);
		PlayerPrefsReader.idAndLevels = ids.ToArray ();
		PlayerPrefsReader.informationID = id.id;
		GUIControler.theOneGUIControler.ActiveInformation ();
	}

	private int RandomID () {
		return randomIDs [Random.Range (0, randomIDs.Length)];
	}

	private int RandomLevel () {
		return randomLevels [Random.Range (0, randomLevels.Length)];
	}

}
