/*
 * Manages the easy, medium and hard tabs that slide the shared level holder horizontally. All
 * selectors share the static currentFocusedSelectorType. On a press, the holder moves to the tab's
 * offset and the choice is saved per game mode in PlayerPrefs. A static event then makes every
 * enabled selector recolor its border. At startup each selector reads the saved type in Awake, and
 * in Start only the focused one snaps the holder into place.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LevelTypeSelector : MonoBehaviour
{
	/// <summary>
	/// Shared by every selector. Each one overwrites it in Awake with the same saved value.
	/// </summary>
	public static LevelType currentFocusedSelectorType = LevelType.Easy;
	public         LevelType      levelSelectorType;

	public Button levelSeletorButton;
	public Image  borderImage;

	private RectTransform holderRectTransform;
	private bool          isButtonPressed;
	private float         movePosition;
	public  Color         color;
	/// <summary>
	/// Captures the border's initial color so unfocused tabs can return to it.
	/// </summary>
	private Color         borderColor;

	public static event Action OnButtonPressed = delegate { };

	private void Awake()
	{
		currentFocusedSelectorType = GetCurrentEasyMediumHardSelectorType();
		borderColor = borderImage.color;

		switch (levelSelectorType)
		{
			case LevelType.Easy:
				borderImage.DOColor(color, 0.2f);
				// Offsets are 1350, 0 and -1350 for easy, medium and hard, so medium sits at the
				// holder's origin.
				movePosition = 1350f;
				break;
			case LevelType.Medium:
				movePosition = 0;
				break;
			case LevelType.Hard:
				movePosition = -1350f;
				break;
		}
	}

	private void OnEnable()
	{
		levelSeletorButton.onClick.AddListener(ButtonAction);
		OnButtonPressed += ChangeBorderColor;
	}

	private void OnDisable()
	{
		levelSeletorButton.onClick.RemoveListener(ButtonAction);
		OnButtonPressed -= ChangeBorderColor;
	}

	private void Start()
	{
		// The holder is fetched in Start rather than Awake, because it depends on
		// InternalViewManager and the level panel being ready.
		holderRectTransform = InternalViewManager.Instance.levelView.levelPanelRect.GetComponent<LevelPanel>().holder;
		CheckToMoveHolder();
	}

	private void ButtonAction()
	{
		// isButtonPressed blocks new presses until the slide finishes.
		if (!isButtonPressed)
		{
			isButtonPressed            = true;
			currentFocusedSelectorType = levelSelectorType;

			borderImage.DOColor(color, 0.2f);
			SoundManager.PlayButtonSound();
			holderRectTransform.DOLocalMoveX(movePosition, 0.5f)
			                   .SetEase(Ease.OutExpo)
			                   .OnComplete(delegate { isButtonPressed = false; });

			// The instance overload saves the static focused type, which was just set to this
			// selector's type.
			this.SaveCurrentEasyMediumHardSelector();
			// Tells every enabled selector to tint its border if it is the focused one and to clear
			// it otherwise.
			OnButtonPressed();
		}
	}

	private void ChangeBorderColor()
	{
		if (currentFocusedSelectorType == levelSelectorType)
		{
			borderImage.DOColor(color, 0.2f);
		}
		else
		{
			borderImage.DOColor(borderColor, 0.2f);
		}
	}

	private void CheckToMoveHolder()
	{
		if (levelSelectorType == currentFocusedSelectorType)
		{
			holderRectTransform.anchoredPosition3D = new Vector3(movePosition, holderRectTransform.anchoredPosition3D.y,
			                                                     holderRectTransform.anchoredPosition3D.z);
		}

		// Every selector recolors itself, but only the focused one moves the holder.
		ChangeBorderColor();
	}

	private void SaveCurrentEasyMediumHardSelector()
	{
		string key = GameModeManager.GetGameModeName() + "_lastSelector";
		PlayerPrefs.SetInt(key, (int) currentFocusedSelectorType);
	}

	/// <summary>
	/// Static overload that lets other code store a selector choice under the same per-mode key.
	/// </summary>
	public static void SaveCurrentEasyMediumHardSelector(LevelType levelSelectorType)
	{
		string key = GameModeManager.GetGameModeName() + "_lastSelector";
		PlayerPrefs.SetInt(key, (int) levelSelectorType);
	}

	/// <summary>
	/// If there is no last saved selector in PlayerPrefs it returns Easy
	/// </summary>
	/// <returns>LevelType</returns>
	private LevelType GetCurrentEasyMediumHardSelectorType()
	{
		string key = GameModeManager.GetGameModeName() + "_lastSelector";

		// PlayerPrefs returns 0 for a missing key, and a stored or missing 0 both map to Easy.
		if (PlayerPrefs.GetInt(key) == 0)
		{
			return LevelType.Easy;
		}
		else
		{
			return (LevelType) PlayerPrefs.GetInt(key);
		}
	}
}
