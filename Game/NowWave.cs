/*
 * Sets up the stage's wave display and per-wave monster name lists from StageData for the level
 * PlayerPrefsReader.goLevel. Start picks three waves for a normal stage or LastWave 6 for a boss
 * stage, splits the comma-separated MonsName fields into wave1 to wave5, and appends the boss to
 * wave5. WaveChange redraws the wave sprite from nowWave whenever the static CWavePic is set;
 * Update clears the flag before calling it, so each request runs once.
 */
using UnityEngine;

public class NowWave : MonoBehaviour
{
	public int nowWave;
	public int LastWave;
	public int MonsterMove;
	public static bool CWavePic = false ;
	public UISprite WavePic;
	public UISprite StagePic;
	
	public UnityScript.Lang.Array wave1 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array wave2 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array wave3 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array wave4 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array wave5 = new UnityScript.Lang.Array();
	
	public virtual void Start (){
		MonsterMove = 0;
		StagePic.spriteName = "Levels Stairs_"+StageData.dataList[PlayerPrefsReader.goLevel].Stair; //顯示現在是第幾階段
		// A boss stage gets LastWave 6 and the "5-n" wave sprites; any other stage gets 3 and
		// "3-n".
		if(StageData.dataList[PlayerPrefsReader.goLevel].BossStage==true){ //顯示現在是第幾關 三個兵或者四個兵一個Boss
			LastWave=6;
		}
		else LastWave=3;

		if(LastWave==3){
			WavePic.spriteName = "3-1";
		}
		if(LastWave==6){
			WavePic.spriteName = "5-1";
		}


		//最現在的怪物放到陣列裡面
		string MonsName = StageData.dataList[PlayerPrefsReader.goLevel].MonsName1 ; 
		// An empty MonsName still gives one empty entry.
		string[] monsSplit = MonsName.Split(',');
		// Example: MonsName "a,b" adds "a" then "b" to wave1, keeping their order.
		foreach(string monsterName in monsSplit){
			Debug.Log(monsterName);
			wave1.Add(monsterName);
		}
		MonsName = StageData.dataList[PlayerPrefsReader.goLevel].MonsName2 ; 
		monsSplit = MonsName.Split(',');
		foreach(string monsterName in monsSplit){
			Debug.Log(monsterName);
			wave2.Add(monsterName);
		}
		MonsName = StageData.dataList[PlayerPrefsReader.goLevel].MonsName3 ; 
		monsSplit = MonsName.Split(',');
		foreach(string monsterName in monsSplit){
			Debug.Log(monsterName);
			wave3.Add(monsterName);
		}
		if(LastWave==6){
			MonsName = StageData.dataList[PlayerPrefsReader.goLevel].MonsName4 ; 
			monsSplit = MonsName.Split(',');
			foreach(string monsterName in monsSplit){
				Debug.Log(monsterName);
				wave4.Add(monsterName);
			}
			MonsName = StageData.dataList[PlayerPrefsReader.goLevel].MonsName5 ; 
			monsSplit = MonsName.Split(',');
			foreach(string monsterName in monsSplit){
				Debug.Log(monsterName);
				wave5.Add(monsterName);
			}
			// The boss is added after wave5's regular monsters, so it is that list's last entry.
			MonsName = StageData.dataList[PlayerPrefsReader.goLevel].BossName;
			wave5.Add(MonsName);
		}

	
	}
	public virtual void Update (){
		if(CWavePic){
			CWavePic = false;
			WaveChange();
		}
	}
	public virtual void WaveChange (){//顯示現在是第幾波
		if(LastWave==3){
		// nowWave is zero-based here: 0 shows "3-1"; values with no case leave the sprite
		// unchanged.
		switch(nowWave){
			case 0:
				WavePic.spriteName = "3-1";
				break;
			case 1:
				WavePic.spriteName = "3-2";
				break;
			case 2:
				WavePic.spriteName = "3-3";
				break;			
				}
		}
		if(LastWave==6){
			switch(nowWave){
				case 0:
					WavePic.spriteName = "5-1";
					break;
				case 1:
					WavePic.spriteName = "5-2";
					break;
				case 2:
					WavePic.spriteName = "5-3";
					break;
				case 3:
					WavePic.spriteName = "5-4";
					break;	
				case 4:
					WavePic.spriteName = "5-5";
					break;	
			}
		}


	}
}
