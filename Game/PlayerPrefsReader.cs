/*
 * Keeps game progress and settings in PlayerPrefs behind static properties, most of which write
 * their default on first read. The owned characters are saved as one digit string under a single
 * key: a two-digit header gives the digit widths of an ID and a level, and fixed-width entries
 * follow. The setter picks those widths from idAndLevel's limits and clamps each value, so the
 * getter can decode whatever the setter wrote.
 */
using UnityEngine;

public static class PlayerPrefsReader {

	public static int AllLevel = 5;

	public static idAndLevel[] idAndLevels {
		get {
			if (!PlayerPrefs.HasKey ("Boxs")) {
				PlayerPrefs.SetString ("Boxs", "42000101000201000301");
			}
			string rawData = PlayerPrefs.GetString ("Boxs");
			//公式：rawData.length = 2 + (xID + xLevel) * num
			int xID = int.Parse (rawData.Substring (0, 1));
			int xLevel = int.Parse (rawData.Substring (1, 1));
			int singleDataLenth = xID + xLevel;
			// Integer division drops trailing characters that do not fill a whole entry. Example:
			// "42000301" gives widths 4 and 2 and an entry length of 6, so there is one entry with
			// ID 3 and level 1.
			idAndLevel[] result = new idAndLevel[(rawData.Length - 2) / singleDataLenth];
			for (int i = 0; i < result.Length; i++) {
				result [i] = new idAndLevel (int.Parse (rawData.Substring (i * singleDataLenth + 2, xID)), int.Parse (rawData.Substring (i * singleDataLenth + 2 + xID, xLevel)));
			}
			return result;
		}
		set {
			// The widths are the digit counts of maxID and maxLevel, here 4 and 2. That makes the
			// header "42", and ID 3 at level 1 is written as "000301".
			int xID = idAndLevel.maxID.ToString ().Length;
			int xLevel = idAndLevel.maxLevel.ToString ().Length;
			string result = xID.ToString () + xLevel.ToString ();
			for (int i = 0; i < value.Length; i++) {
				// Values outside the ranges are saved at the nearest limit; this is the only place
				// that clamps.
				result += Mathf.Clamp (value [i].id, idAndLevel.minID, idAndLevel.maxID).ToString ("D" + xID.ToString ());
				result += Mathf.Clamp (value [i].level, idAndLevel.minLevel, idAndLevel.maxLevel).ToString ("D" + xLevel.ToString ());
			}
			Debug.Log (result);
			PlayerPrefs.SetString ("Boxs", result);
		}
	}

	public static int teammate0Index{
		get {
			if (!PlayerPrefs.HasKey ("Teammate0")) {
				PlayerPrefs.SetInt ("Teammate0", 0);
			}
			return PlayerPrefs.GetInt ("Teammate0");
		}
		set {
			PlayerPrefs.SetInt ("Teammate0", value);
		}
	}

	public static int teammate1Index{
		get {
			if (!PlayerPrefs.HasKey ("Teammate1")) {
				PlayerPrefs.SetInt ("Teammate1", 1);
			}
			return PlayerPrefs.GetInt ("Teammate1");
		}
		set {
			PlayerPrefs.SetInt ("Teammate1", value);
		}
	}

	public static int teammate2Index{
		get {
			if (!PlayerPrefs.HasKey ("Teammate2")) {
				PlayerPrefs.SetInt ("Teammate2", 2);
			}
			return PlayerPrefs.GetInt ("Teammate2");
		}
		set {
			PlayerPrefs.SetInt ("Teammate2", value);
		}
	}

	public static int informationID {
		get {
			if (!PlayerPrefs.HasKey ("InformationID")) {
				PlayerPrefs.GetInt ("InformationID", 0);
			}
			return PlayerPrefs.GetInt ("InformationID");
		}
		set {
			PlayerPrefs.SetInt ("InformationID", value);
		}
	}

	public static int finishedLevel {
		get {
			if (!PlayerPrefs.HasKey ("FinishedLevel")) {
				PlayerPrefs.GetInt ("FinishedLevel", 0);
			}
			// Reads 0 while unset, which NextLevelButton turns into level 1.
			return PlayerPrefs.GetInt ("FinishedLevel");
		}
		set {
			PlayerPrefs.SetInt ("FinishedLevel", value);
		}
	}

	public static int goLevel {
		get {
			if (!PlayerPrefs.HasKey ("GoLevel")) {
				PlayerPrefs.SetInt ("GoLevel", 1);
			}
			return PlayerPrefs.GetInt ("GoLevel");
		}
		set {
			PlayerPrefs.SetInt ("GoLevel", value);
		}
	}

	public static bool backgroundMusicOn {
		get {
			if (!PlayerPrefs.HasKey ("BackgroundMusicOn")) {
				PlayerPrefs.SetString ("BackgroundMusicOn", "On");
			}
			// Any stored string other than "On" reads as off.
			return PlayerPrefs.GetString ("BackgroundMusicOn") == "On";
		}
		set {
			if (value) {
				PlayerPrefs.SetString ("BackgroundMusicOn", "On");
			} else {
				PlayerPrefs.SetString ("BackgroundMusicOn", "Off");
			}
		}
	}

	public static bool soundOn {
		get {
			if (!PlayerPrefs.HasKey ("SoundOn")) {
				PlayerPrefs.SetString ("SoundOn", "On");
			}
			return PlayerPrefs.GetString ("SoundOn") == "On";
		}
		set {
			if (value) {
				PlayerPrefs.SetString ("SoundOn", "On");
			} else {
				PlayerPrefs.SetString ("SoundOn", "Off");
			}
		}
	}
}

/// <summary>
/// Holds one owned character, and the constructor does not clamp. The digit counts of maxID and
/// maxLevel set the saved entry widths; because the header records them, strings saved with other
/// widths still decode.
/// </summary>
public struct idAndLevel {
	public const ushort minID = 1;
	public const ushort maxID = 9999;
	public const ushort minLevel = 1;
	public const ushort maxLevel = 99;
	private int _id;
	private int _level;
	public idAndLevel (int id, int level) {
		_id = id;
		_level = level;
	}
	public int id {
		get {
			return _id;
		}
	}
	public int level {
		get {
			return _level;
		}
	}
}
