/*
 * Adds one random entry, an id from randomIDs and a level from randomLevels, to the saved list in
 * PlayerPrefsReader, then opens the information view for that new id.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialSummon : MonoBehaviour
{
    private int[] randomIDs = new int[]{1, 2, 3}; 
    private int[] randomLevels = new int[]{1};

    public void Summon()
    {
        List<idAndLevel> idAndLevelList = new List<idAndLevel>(PlayerPrefsReader.idAndLevels); // 取出原先的資料
        idAndLevel newIDAndLevel = new idAndLevel(RandomID(), RandomLevel()); // 建立新的id與等级
        idAndLevelList.Add(newIDAndLevel); // 加入列表
        PlayerPrefsReader.idAndLevels = idAndLevelList.ToArray(); // 重新塞回靜態值
        PlayerPrefsReader.informationID = newIDAndLevel.id; // 要求
        GUIControler.theOneGUIControler.ActiveInformation();
    }
    private int RandomID()
    {
        // The integer Random.Range excludes its upper bound, so every index from 0 to Length-1 can
        // be picked.
        return randomIDs[Random.Range(0, randomIDs.Length)];
    }
    private int RandomLevel()
    {
        return randomLevels[Random.Range(0, randomLevels.Length)];
    }
}
