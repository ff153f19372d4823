/*
 * Fills the level counter with a localized two-line header and the unlocked and total level
 * counts, each padded to three digits. The values are recomputed every time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCounter : MonoBehaviour
{
	public Text levelHeader;
	public Text unlockedLevels;
	public Text totalLevels;

	private void OnEnable()
	{
		string unlockedKey = Localize.GetMemberName(() => Messages.unlocked);
		string levelKey = Localize.GetMemberName(() => Messages.level);

		levelHeader.text = Localize.Instance.GetTextValue(unlockedKey) + "\n" +
		                   Localize.Instance.GetTextValue(levelKey);

		// Padding examples: 7 becomes "007", 42 becomes "042", and 150 or more is shown unchanged.
		int currentUnlockedLevel = LevelManager.GetTotalUnlockedLevel();
		string    unlockedString;
		if (currentUnlockedLevel < 10)
		{
			unlockedString = "00" + currentUnlockedLevel;
		}
		else if (currentUnlockedLevel >= 10 && currentUnlockedLevel < 100)
		{
			unlockedString = "0" + currentUnlockedLevel;
		}
		else
		{
			unlockedString = currentUnlockedLevel.ToString();
		}

		// The separator is appended to the unlocked text so that totalLevels only needs to show
		// the number.
		unlockedLevels.text = unlockedString + " / ";

		int    totalLevelCount = LevelManager.TOTAL_LEVEL;
		string totalString;
		if (totalLevelCount < 10)
		{
			totalString = "00" + totalLevelCount;
		}
		else if (totalLevelCount >= 10 && totalLevelCount < 100)
		{
			totalString = "0" + totalLevelCount;
		}
		else
		{
			totalString = totalLevelCount.ToString();
		}

		totalLevels.text = totalString;
	}
}
