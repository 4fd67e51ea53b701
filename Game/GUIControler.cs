/*
 * Switches between full-screen UI panels and keeps a history of visited panels for back
 * navigation. The first instance to start becomes the shared theOneGUIControler and opens the
 * World panel; any later instance turns itself off. Each Active method shows its panel, hides the
 * rest, pushes the panel's name onto loadedGUI and ticks its tab toggle if one is assigned.
 * ActiveBack pops the history and opens the previous entry again through the same methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIControler : MonoBehaviour {
	/// <summary>
	/// These names are pushed onto loadedGUI and matched in ActiveBack; each Active method pairs
	/// with one of them.
	/// </summary>
	private const string information   = "Information";
	private const string map           = "Map";
	private const string world         = "World";
	private const string readyBattle   = "ReadyBattle";
	private const string set           = "Set";
	private const string sole          = "Sole";
	private const string summon        = "Summon";
	private const string team          = "Team";
	
	[SerializeField]
	private GameObject guiInformation;
	[SerializeField]
	private UIToggle guiInformationToggle;
	[SerializeField]
	private GameObject guiMap;
	[SerializeField]
	private UIToggle guiMapToggle;
    [SerializeField]
    private GameObject guiWorld;
    [SerializeField]
    private UIToggle guiWorldToggle;
	[SerializeField]
	private GameObject guiReadyBattle;
	[SerializeField]
	private UIToggle guiReadyBattleToggle;
	[SerializeField]
	private GameObject guiSet;
	[SerializeField]
	private UIToggle guiSetToggle;
	[SerializeField]
	private GameObject guiSole;
	[SerializeField]
	private UIToggle guiSoleToggle;
	[SerializeField]
	private GameObject guiSummon;
	[SerializeField]
	private UIToggle guiSummonToggle;
	[SerializeField]
	private GameObject guiTeam;
	[SerializeField]
	private UIToggle guiTeamToggle;

    /// <summary>
    /// Set by the first instance in Start; GUISole calls through it, so it is null until that Start
    /// has run.
    /// </summary>
    public static GUIControler theOneGUIControler;
	
	/// <summary>
	/// Navigation history, oldest first; the last entry is the panel on screen. No two adjacent
	/// entries are equal, since every Active method refuses to push its own name twice in a row.
	/// </summary>
	private List<string> loadedGUI = new List<string>(0);
	
	
	private void Start () {
		// Any unassigned panel reference turns this component off, but the instance still
		// registers and opens World.
		if (!theOneGUIControler) {
			if (!guiInformation)  {enabled = false;}
			if (!guiMap)          {enabled = false;}
            if (!guiWorld) { enabled = false; }
			if (!guiReadyBattle)  {enabled = false;}
			if (!guiSet)          {enabled = false;}
			if (!guiSole)         {enabled = false;}
			if (!guiSummon)       {enabled = false;}
			if (!guiTeam)         {enabled = false;}

            theOneGUIControler = this;
            ActiveWorld();
		} else {
			enabled = false;
		}
    }
	
	public void ActiveInformation() {
		// Opening the panel that is already on top again does nothing, so repeated clicks leave
		// the panels and the history unchanged.
		if (loadedGUI.Count > 0 && loadedGUI[loadedGUI.Count - 1] == information) {
			return;
		}

		guiInformation.SetActive(true);
		guiMap.SetActive(false);
        guiWorld.SetActive(false);
		guiReadyBattle.SetActive(false);
		guiSet.SetActive(false);
		guiSole.SetActive(false);
		guiSummon.SetActive(false);
		guiTeam.SetActive(false);
		loadedGUI.Add(information);
		// Toggles are optional; a null toggle is skipped while the panel still switches.
		if (guiInformationToggle) {
			guiInformationToggle.value = true;
		}
        Debug.Log("ActiveInformation");
	}
	
	public void ActiveWorld() {
		if (loadedGUI.Count > 0 && loadedGUI[loadedGUI.Count - 1] == world) {
			return;
		}
		
		guiInformation.SetActive(false);
		guiMap.SetActive(false);
		guiWorld.SetActive(true);
		guiReadyBattle.SetActive(false);
		guiSet.SetActive(false);
		guiSole.SetActive(false);
		guiSummon.SetActive(false);
		guiTeam.SetActive(false);
		loadedGUI.Add(world);
		if (guiWorldToggle) {
			guiWorldToggle.value = true;
		}
		Debug.Log("ActiveWorld");
	}
	
	public void ActiveMap() {
		if (loadedGUI.Count > 0 && loadedGUI[loadedGUI.Count - 1] == map) {
			return;
		}
		
        guiWorld.SetActive(false);
		guiInformation.SetActive(false);
		guiMap.SetActive(true);
		guiReadyBattle.SetActive(false);
		guiSet.SetActive(false);
		guiSole.SetActive(false);
		guiSummon.SetActive(false);
		guiTeam.SetActive(false);
		loadedGUI.Add(map);
		if (guiMapToggle) {
			guiMapToggle.value = true;
		}
        Debug.Log("ActiveMap");
	}
	
	public void ActiveReadyBattle() {
		if (loadedGUI.Count > 0 && loadedGUI[loadedGUI.Count - 1] == readyBattle) {
			return;
		}

        guiWorld.SetActive(false);
		guiInformation.SetActive(false);
		// Ready battle is the one panel shown together with another: the map stays visible under
		// it.
		guiMap.SetActive(true);
		guiReadyBattle.SetActive(true);
		guiSet.SetActive(false);
		guiSole.SetActive(false);
		guiSummon.SetActive(false);
		guiTeam.SetActive(false);
		loadedGUI.Add(readyBattle);
		if (guiReadyBattleToggle) {
			guiReadyBattleToggle.value = true;
		}
        Debug.Log("ActiveReadyBattle");
	}
	
	public void ActiveSet() {
		if (loadedGUI.Count > 0 && loadedGUI[loadedGUI.Count - 1] == set) {
			return;
		}

        guiWorld.SetActive(false);
		guiInformation.SetActive(false);
		guiMap.SetActive(false);
		guiReadyBattle.SetActive(false);
		guiSet.SetActive(true);
		guiSole.SetActive(false);
		guiSummon.SetActive(false);
		guiTeam.SetActive(false);
		loadedGUI.Add(set);
		if (guiSetToggle) {
			guiSetToggle.value = true;
		}
		Debug.Log("ActiveSet");
	}

	public void ActiveSole() {
		if (loadedGUI.Count > 0 && loadedGUI[loadedGUI.Count -1] == sole) {
			return;
		}

        guiWorld.SetActive(false);
		guiInformation.SetActive(false);
		guiMap.SetActive(false);
		guiReadyBattle.SetActive(false);
		guiSet.SetActive(false);
		guiSole.SetActive(true);
		guiSummon.SetActive(false);
		guiTeam.SetActive(false);
		loadedGUI.Add(sole);
		if (guiSoleToggle) {
			guiSoleToggle.value = true;
		}
		Debug.Log("ActiveSole");
	}
	
	public void ActiveSummon() {
		if (loadedGUI.Count > 0 && loadedGUI[loadedGUI.Count - 1] == summon) {
			return;
		}
		
        guiWorld.SetActive(false);
		guiInformation.SetActive(false);
		guiMap.SetActive(false);
		guiReadyBattle.SetActive(false);
		guiSet.SetActive(false);
		guiSole.SetActive(false);
		guiSummon.SetActive(true);
		guiTeam.SetActive(false);
		loadedGUI.Add(summon);
		if (guiSummonToggle) {
			guiSummonToggle.value = true;
		}
        Debug.Log("ActiveSummon");
	}
	
	public void ActiveTeam() {
		if (loadedGUI.Count > 0 && loadedGUI[loadedGUI.Count - 1] == team) {
			return;
		}

        guiWorld.SetActive(false);
		guiInformation.SetActive(false);
		guiMap.SetActive(false);
		guiReadyBattle.SetActive(false);
		guiSet.SetActive(false);
		guiSole.SetActive(false);
		guiSummon.SetActive(false);
		guiTeam.SetActive(true);
		loadedGUI.Add(team);
		if (guiTeamToggle) {
			guiTeamToggle.value = true;
		}
        Debug.Log("ActiveTeam");
    }
	
	public void ActiveBack() {
		// Back needs at least two entries; with only the current panel recorded, it does nothing.
		if (loadedGUI.Count > 1) {
			loadedGUI.RemoveAt(loadedGUI.Count - 1);
			// After the current panel is popped, the new top is popped too and pushed again by its
			// Active method; the removal is needed to get past that method's already-on-top check.
			// For example, [World, Map, ReadyBattle] becomes [World, Map] with the map shown.
			switch (loadedGUI[loadedGUI.Count - 1]) {
                case information:
                    loadedGUI.RemoveAt(loadedGUI.Count - 1);
                    ActiveInformation();
                    break;

				case map:
					loadedGUI.RemoveAt(loadedGUI.Count - 1);
					ActiveMap();
					break;

                case world:
                    loadedGUI.RemoveAt(loadedGUI.Count - 1);
                    ActiveWorld();
                    break;

				case readyBattle:
					loadedGUI.RemoveAt(loadedGUI.Count - 1);
					ActiveReadyBattle();
					break;

				case set:
					loadedGUI.RemoveAt(loadedGUI.Count - 1);
					ActiveSet();
					break;

                case sole:
                    loadedGUI.RemoveAt(loadedGUI.Count - 1);
                    ActiveSole();
                    break;
					
				case summon:
					loadedGUI.RemoveAt(loadedGUI.Count - 1);
					ActiveSummon();	
					break;
					
				case team:
					loadedGUI.RemoveAt(loadedGUI.Count - 1);
					ActiveTeam();
					break;
				
				// Only the Active methods push to this private list, so every entry matches one of
				// the cases above.
				default:
					break;
			}
		}
	}
}
