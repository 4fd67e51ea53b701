/*
 * Holds a fixed table of playable characters, each with the sprite names used by the roster, team,
 * information and PK screens plus a prefab name. Instances can only be created inside the class,
 * so the four static entries are the full set, and dataList stores them in id order so a stored
 * character id can index it directly.
 */
using UnityEngine;

public class CharacterData
{
    private int _id;
    private string _spriteName;
	private string _cannotSelectSpriteName;
	private string _teamSpriteName;
	private string _teamLeaderSpriteName;
	private string _dataSpriteName;
    private string _pkSpriteName;
    private string _informationSpriteName;
	private string _prefabName;
	
	/// <summary>
	/// Arguments follow the field order: id, roster sprite, greyed roster sprite, team sprite, team
	/// leader sprite, data page sprite, PK sprite, information page sprite, prefab name.
	/// </summary>
	private CharacterData(int id, string sn, string cssn, string tsn, string tlsn, string dsn, string pkn, string isn, string pfbn) {
		_id = id;
		_spriteName = sn;
		_cannotSelectSpriteName = cssn;
		_teamSpriteName = tsn;
		_teamLeaderSpriteName = tlsn;
		_dataSpriteName = dsn;
        _pkSpriteName = pkn;
        _informationSpriteName = isn;
		_prefabName = pfbn;
	}
	
	/// <summary>
	/// Id 0 is the placeholder drawn in empty roster and team slots; it has no data, PK,
	/// information or prefab names.
	/// </summary>
	public static CharacterData nullCharacter = new CharacterData(0, "Roles Frame", "Roles Frame", "Team Roles", "Team Roles(Leader)", string.Empty, string.Empty, string.Empty, string.Empty);
	public static CharacterData sonax   = new CharacterData(1, "Roles Frame_Magician_01", "Roles Frame_Magician_02", "Team Roles_Sonax", "Team Roles_Sonax(Leader)", "Roles Information Page_Magician_01", "PK_Magician", "Roles Information Page_Magician_02", "Sonax");
	public static CharacterData navic   = new CharacterData(2, "Roles Frame_Knight_01", "Roles Frame_Knight_02", "Team Roles_Navic", "Team Roles_Navic(Leader)", "Roles Information Page_Knight_01", "PK_Knight", "Roles Information Page_Knight_02", "Navic");
	public static CharacterData patriss = new CharacterData(3, "Roles Frame_Swordsman_01", "Roles Frame_Swordsman_02", "Team Roles_Patriss", "Team Roles_Patriss(Leader)", "Roles Information Page_Swordsman_01", "PK_Swordsman", "Roles Information Page_Swordsman_02", "Patriss");
	
	/// <summary>
	/// Position equals id, so an id outside 0 to 3 throws when used as an index here.
	/// </summary>
	public static CharacterData[] dataList = new CharacterData[4] {nullCharacter, sonax, navic, patriss};
	
	public int id {
		get { return _id; }
	}
	public string spriteName {
		get { return _spriteName; }
	}
	public string cannotSelectSpriteName {
		get { return _cannotSelectSpriteName; }
	}
	public string teamSpriteName {
		get { return _teamSpriteName; }
	}
	public string teamLeaderSpriteName {
		get { return _teamLeaderSpriteName; }
	}
	public string dataSpriteName {
		get { return _dataSpriteName; }
	}
    public string pkSpriteName {
        get { return _pkSpriteName; }
    }
    public string informationSpriteName {
        get { return _informationSpriteName; }
    }
	public string prefabName {
		get { return _prefabName; }
	}
}
