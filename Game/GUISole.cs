/*
 * Drives the screen for releasing owned characters. OnEnable copies the saved roster and the three
 * team slot indices. Each frame, UpdateImage redraws the roster grid, selection markers and team
 * slots from them, with the static offset choosing which roster entries the grid shows. Taps
 * toggle a roster index in soleIdIndex and long presses open the character's information page.
 * OnSoleButtonClick goes back, removes the chosen entries and writes the roster and team indices
 * to PlayerPrefsReader.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUISole : MonoBehaviour {
    private const int minId = 1;
    private const int maxId = 9999;
	private const int minLevel = 1;
	private const int maxLevel = 99;

    [SerializeField]
    private UIButton[] teammateButtons;
    [SerializeField]
    private UIButton[] characterButtons;
    [SerializeField]
    private UISprite[] soleSelects;

    [SerializeField]
    private UIButton soleButton;
    [SerializeField]
    private string soleSelectSpriteName;
    [SerializeField]
    private string soleNotSelectSpriteName;
    [SerializeField]
    private string soleCantSelectSpriteName;


    public static int rawLength = 10;
    public static int maxOffset = 40;
    /// <summary>
    /// Scroll position shared by all instances: grid slot i shows roster entry i + offset, so with
    /// offset 10 the button at index 3 shows entry 13.
    /// </summary>
    public static int offset;
    public static int minOffset;

    private List<idAndLevel> ials = new List<idAndLevel>();

    /// <summary>
    /// Roster index held by each team slot, leader first; any value outside the roster, such as -1,
    /// is drawn as an empty slot.
    /// </summary>
    private int[] teammateIdIndex = new int[0];
    /// <summary>
    /// Roster indices selected for removal; they stay free of duplicates because each tap either
    /// adds or removes one.
    /// </summary>
    private List<int> soleIdIndex = new List<int>();

    private void OnEnable()
    {
        ials = new List<idAndLevel>(PlayerPrefsReader.idAndLevels);

        teammateIdIndex = new int[3] { PlayerPrefsReader.teammate0Index, PlayerPrefsReader.teammate1Index, PlayerPrefsReader.teammate2Index };

        soleIdIndex = new List<int>(0);
    }

    private void Update()
    {
        UpdateImage();
    }

    private void UpdateImage()
    {
        for (int i = 0; i < soleSelects.Length; i++)
        {
            soleSelects[i].enabled = true;
        }

        // A selected index shows the select marker first, team members get the greyed marker, and
        // every other slot, including those past the roster end, gets the unselected one.
        for (int i = 0; i < soleSelects.Length; i++)
        {
            int n = i + offset;
            bool isTeammate = false;
            foreach (int ii in teammateIdIndex)
            {
                if (ii == n)
                {
                    isTeammate = true;
                    break;
                }
            }
            bool canSole = false;
            foreach (int ii in soleIdIndex)
            {
                if (ii == n)
                {
                    canSole = true;
                    break;
                }
            }
            if (canSole)
            {
                soleSelects[i].spriteName = soleSelectSpriteName;
            }
            else if (isTeammate)
            {
                soleSelects[i].spriteName = soleCantSelectSpriteName;
            }
            else
            {
                soleSelects[i].spriteName = soleNotSelectSpriteName;
            }
        }

        for (int i = 0; i < teammateButtons.Length; i++)
        {
            // Slot 0 is the team leader and uses the leader frame; the other slots use the plain
            // team frame.
            if (i == 0)
            {
                if (teammateIdIndex[i] >= 0 && teammateIdIndex[i] < ials.Count)
                {
                    teammateButtons[i].normalSprite = CharacterData.dataList[ials[teammateIdIndex[i]].id].teamLeaderSpriteName;
                }
                else
                {
                    teammateButtons[i].normalSprite = CharacterData.dataList[0].teamLeaderSpriteName;
                }
            }
            else
            {
                if (teammateIdIndex[i] >= 0 && teammateIdIndex[i] < ials.Count)
                {
                    teammateButtons[i].normalSprite = CharacterData.dataList[ials[teammateIdIndex[i]].id].teamSpriteName;
                }
                else
                {
                    teammateButtons[i].normalSprite = CharacterData.dataList[0].teamSpriteName;
                }
            }
        }
        for (int i = 0; i < characterButtons.Length; i++)
        {
            // Slots past the roster end show the id 0 placeholder frame; team members show the
            // greyed frame to mark them as not removable.
            if (i + offset < ials.Count)
            {
                int n = i + offset;
                bool isTeammate = false;
                for (int ii = 0; ii < teammateIdIndex.Length; ii++)
                {
                    if (teammateIdIndex[ii] == n)
                    {
                        isTeammate = true;
                    }
                }

                if (isTeammate)
                {
                    characterButtons[i].normalSprite = CharacterData.dataList[ials[n].id].cannotSelectSpriteName;
                }
                else
                {
                    characterButtons[i].normalSprite = CharacterData.dataList[ials[n].id].spriteName;
                }
            }
            else
            {
                characterButtons[i].normalSprite = CharacterData.dataList[0].spriteName;
            }
        }
    }

    /// <summary>
    /// Reached on a long press: records the character's id for the information screen and opens it,
    /// ignoring empty slots past the roster end.
    /// </summary>
    public void OnCharacterButtonPress(int buttonIndex) {
        Debug.Log("press");
        if (offset + buttonIndex < ials.Count)
        {
            PlayerPrefsReader.informationID = ials[offset + buttonIndex].id;
            GUIControler.theOneGUIControler.ActiveInformation();
        }
    }

    /// <summary>
    /// Reached on a short tap: toggles the slot's roster index in the selection, ignoring empty
    /// slots and team members.
    /// </summary>
    public void OnCharacterButtonRelease(int buttonIndex) {
        Debug.Log("release");
        int n = buttonIndex + offset;
        if (n < ials.Count)
        {
            bool isTeammate = false;
            for (int i = 0; i < teammateButtons.Length; i++)
            {
                if (teammateIdIndex[i] == buttonIndex + offset)
                {
                    isTeammate = true;
                }
            }

            if (isTeammate)
            {
                return;
            }

            bool canSole = false;
            for (int i = 0; i < soleIdIndex.Count; i++)
            {
                if (soleIdIndex[i] == buttonIndex + offset)
                {
                    canSole = true;
                }
            }

            if (canSole)
            {
                soleIdIndex.Remove(buttonIndex + offset);
            }
            else
            {
                soleIdIndex.Add(buttonIndex + offset);
            }
        }
    }

    private void OnSoleButtonClick()
    {
        GUIControler.theOneGUIControler.ActiveBack();

        // Removing in descending index order keeps the indices still waiting valid, since RemoveAt
        // only shifts entries above the removed one.
        soleIdIndex.Sort();
        soleIdIndex.Reverse();
        for (int i = 0; i < soleIdIndex.Count; i++)
        {
            ials.RemoveAt(soleIdIndex[i]);
            // Team slots pointing at the removed entry become -1, and those above it shift down by
            // one. Example: teammates [0,3,4] with selection [1,3]: removing 3 gives [0,-1,3],
            // then removing 1 gives [0,-1,2].
            for (int j = 0; j < teammateIdIndex.Length; j++)
            {
                if (teammateIdIndex[j] == soleIdIndex[i])
                {
                    teammateIdIndex[j] = -1;
                }
                else if (teammateIdIndex[j] > soleIdIndex[i])
                {
                    teammateIdIndex[j]--;
                }
            }
        }

        // The saved roster and team indices are replaced together so the indices stay aligned with
        // the shortened roster.
        PlayerPrefsReader.idAndLevels = ials.ToArray();
        PlayerPrefsReader.teammate0Index = teammateIdIndex[0];
        PlayerPrefsReader.teammate1Index = teammateIdIndex[1];
        PlayerPrefsReader.teammate2Index = teammateIdIndex[2];
    }
}
