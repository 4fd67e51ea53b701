using UnityEngine;
using System.Collections;

/// <summary>
/// The battle's main script, on "Main Script" beside mouseclick. It seats the team that
/// informationSet.ReadyBattle stored in NoteCode, brings NowWave's monsters one after another to
/// MonsPos01 through move, moves the waves on, and shows the win page after the last.
/// </summary>
[System.Serializable]
public class testbutton : MonoBehaviour {

	/// <summary>
	/// Set by the boss's MonsterCard when it dies; the boss stage is then won.
	/// </summary>
	public static bool BossDie;

	/// <summary>
	/// Set by MonsterCard.Die once TransMonsCheck has run for the dead monster.
	/// </summary>
	public bool Checking;

	/// <summary>
	/// The heroes' and monsters' prefabs, found by name.
	/// </summary>
	public Transform[] Prefabs;

	public NowWave Wave;

	public move MonsMove;

	public Transform WinPage;

	/// <summary>
	/// Place in the current wave of the monster on the field.
	/// </summary>
	public int MonsNum;

	private Vector3 MonsStart;

	public virtual void Start() {
		BossDie = false;
		int[] team = new int[] {NoteCode.teammate0IndexJS, NoteCode.teammate1IndexJS, NoteCode.teammate2IndexJS};
		idAndLevel[] roster = PlayerPrefsReader.idAndLevels;
		for (int i = 0; i < team.Length; i++) {
			// An index outside the roster leaves the slot empty.
			if (team[i] >= 0 && team[i] < roster.Length)
				Bring(CharacterData.dataList[roster[team[i]].id].prefabName, GameObject.Find("inPos0" + (i + 1)).transform);
		}
		MonsStart = MonsMove.inXYZ.position;
		MonsNum = 0;
		NextMonster();
	}

	/// <summary>
	/// Called by MonsterCard.Die once the monster is gone.
	/// </summary>
	public virtual void TransMonsCheck() {
		MonsNum++;
		NextMonster();
	}

	/// <summary>
	/// "null" and "" are empty places. A finished wave moves NowWave on; after the last wave, or the
	/// boss, the win page shows.
	/// </summary>
	public virtual void NextMonster() {
		UnityScript.Lang.Array[] waves = new UnityScript.Lang.Array[] {Wave.wave1, Wave.wave2, Wave.wave3, Wave.wave4, Wave.wave5};
		UnityScript.Lang.Array wave = waves[Wave.nowWave];
		while (MonsNum < wave.length && ((string)wave[MonsNum] == "null" || (string)wave[MonsNum] == ""))
			MonsNum++;
		if (MonsNum < wave.length) {
			MonsMove.inXYZ.position = MonsStart;
			Bring((string)wave[MonsNum], MonsMove.inXYZ);
			MonsMove.StartMove = true;
		} else if (BossDie || Wave.nowWave + 1 >= Wave.LastWave) {
			WinPage.gameObject.SetActive(true);
		} else {
			Wave.nowWave++;
			NowWave.CWavePic = true;
			MonsNum = 0;
			NextMonster();
		}
	}

	private void Bring(string prefabName, Transform place) {
		foreach (Transform prefab in Prefabs) {
			if (prefab.name == prefabName) {
				Transform t = (Transform)Instantiate(prefab);
				t.parent = place;
				t.localPosition = Vector3.zero;
			}
		}
	}
}
