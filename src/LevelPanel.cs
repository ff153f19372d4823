/*
 * Shows only the level buttons that exist in the level structure. Enabling the panel first hides
 * every button in the easy, medium and hard arrays, then activates the first N of each, with N
 * taken from the level structure counts. Disabling hides them all again.
 */
using UnityEngine;

public class LevelPanel : MonoBehaviour
{
	public RectTransform holder;

	public GameObject[] easyLevelButtons;

	public GameObject[] mediumLevelButtons;

	public GameObject[] hardLevelButtons;

	private void OnEnable()
	{
		DeactiveAllLevelButtons();
		ActivePlayableLevelButtons();
	}

	private void OnDisable()
	{
		DeactiveAllLevelButtons();
	}

	/// <summary>
	/// Each structure count must not exceed its array's length, or indexing throws. For example, 30
	/// easy levels need at least 30 easy buttons.
	/// </summary>
	private void ActivePlayableLevelButtons()
	{
		for (int i = 0; i < LevelStructureInfos.GetTotalEasyLevel(); i++)
		{
			easyLevelButtons[i].SetActive(true);
		}

		for (int i = 0; i < LevelStructureInfos.GetTotalMediumLevel(); i++)
		{
			mediumLevelButtons[i].SetActive(true);
		}

		for (int i = 0; i < LevelStructureInfos.GetTotalHardLevel(); i++)
		{
			hardLevelButtons[i].SetActive(true);
		}
	}

	private void DeactiveAllLevelButtons()
	{
		for (int i = 0; i < easyLevelButtons.Length; i++)
		{
			easyLevelButtons[i].SetActive(false);
		}

		for (int i = 0; i < mediumLevelButtons.Length; i++)
		{
			mediumLevelButtons[i].SetActive(false);
		}

		for (int i = 0; i < hardLevelButtons.Length; i++)
		{
			hardLevelButtons[i].SetActive(false);
		}
	}
}
