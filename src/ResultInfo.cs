/*
 * On enable, sets the text to the localized level-complete or incomplete-level message, chosen by
 * LevelManager.IsLevelComplete.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultInfo : MonoBehaviour
{
    public Text resultInfo;

    private void OnEnable()
    {
        if (LevelManager.IsLevelComplete)
        {
            resultInfo.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.level_complete));
        }
        else
        {
            resultInfo.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.incomplete_level));
        }
    }
}
