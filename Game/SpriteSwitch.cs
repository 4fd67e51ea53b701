/*
 * Each frame, shows one of two sprite names depending on whether the player's finished level has
 * reached this object's threshold.
 */
using UnityEngine;

public class SpriteSwitch : MonoBehaviour
{
    // sprite的來源
    [SerializeField]
    private UISprite sprite;

    [SerializeField]
    private int finishedLevel;

    [SerializeField]
    private string unfinishLevelSpriteName;
    [SerializeField]
    private string finishLevelSpriteName;

    private void Update()
    {
        // The check is inclusive: a threshold of 3 with a finished level of 3 shows the finished
        // sprite.
        if (PlayerPrefsReader.finishedLevel >= finishedLevel)
        {
            sprite.spriteName = finishLevelSpriteName;
        }
        else
        {
            sprite.spriteName = unfinishLevelSpriteName;
        }
    }
}
