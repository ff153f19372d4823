/*
 * On enable, writes the current level's label into the text: the localized difficulty name and a
 * space, followed by the padded level number.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNumber : MonoBehaviour
{
    public Text levelNumber;

    string typeString = string.Empty;
    string numberString = string.Empty;

    private void OnEnable()
    {
        switch (LevelManager.CurrentLevelType)
        {
            case LevelType.Easy:
                typeString = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.easy)) + " ";
                break;

            case LevelType.Medium:
                typeString = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.medium)) + " ";
                break;

            case LevelType.Hard:
                typeString = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.hard)) + " ";
                break;
        }

        // Numbers below 10 get a leading zero, so 7 becomes "07" and 0 becomes "00", while 42 and
        // 123 stay as they are. For a level type outside Easy, Medium and Hard, typeString keeps
        // its previous value, which starts empty.
        if (LevelManager.CurrentLevelNumber < 10)
        {
            numberString = "0" + LevelManager.CurrentLevelNumber.ToString();
        }
        else if (LevelManager.CurrentLevelNumber >= 10 && LevelManager.CurrentLevelNumber < 100)
        {
            numberString = string.Empty + LevelManager.CurrentLevelNumber.ToString();
        }
        else
        {
            numberString = LevelManager.CurrentLevelNumber.ToString();
        }

        levelNumber.text = typeString + numberString;
    }
}
