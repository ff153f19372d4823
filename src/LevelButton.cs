/*
 * Controls one level tile on the level map. Each time the tile is enabled it redraws itself as
 * unlocked, locked or highlighted, based on unlock state and completion stats. A tap on an
 * unlocked level raises the level-pressed event. A tap on a locked level plays a warning sound,
 * vibrates and shakes the tile. The last unlocked level of each type gets a border, an unlock icon
 * and an endless pulse tween, which is killed on disable.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{

	public LevelInfo levelInfo;

	public Button levelButton;
	public Transform holderTransform;

	public Image levelBorderImage;
	public Image levelBgImage;
	public Text levelText;
	public Image levelDoneImage;
	public Image levelLockImage;

	private bool    isSelected;
	private Tween scaleTween;

	private void OnEnable()
	{
		// Clears the tap guard here because a successful press leaves it set.
		isSelected = false;
		levelButton.onClick.AddListener(ButtonAction);
		SetButtonAppearance();
		// Resets the pulse scale so a tile re-enabled mid-tween does not start enlarged.
		holderTransform.localScale = PV.V_1_1_1;
	}

	private void OnDisable()
	{
		levelButton.onClick.RemoveListener(ButtonAction);
		scaleTween.Kill();
		transform.localScale = PV.V_1_1_1;
	}

	/// <summary>
	/// isSelected blocks repeat taps; after a successful press it is cleared only when the button
	/// is enabled again.
	/// </summary>
	private void ButtonAction()
	{
		if (isSelected)
		{
			return;
		}

		isSelected = true;
		if (LevelManager.IsLevelUnlocked(levelInfo) || LevelManager.IsToUnlockAllLevels)
		{
			SoundManager.PlayButtonSound();
			GameEvents.OnLevelButtonPressed(levelInfo);
		}
		else
		{
			SoundManager.PlaySound(SoundManager.Instance.sound_NotEnoughCurrency);
			VibrationManager.TriggerVibration(HapticTypes.Warning);
			// On a locked tile the guard is released only when the 0.5 second shake completes, so
			// taps during the shake are ignored.
			transform.DOShakePosition(0.5f, 10, 10, 0).OnComplete(delegate { isSelected = false; });
		}

		// Runs for locked and unlocked presses alike, so any previously completed level raises the
		// replay event on tap.
		CheckToRaiseLevelReplayAfterCompletionEvent();
	}

	private void CheckToRaiseLevelReplayAfterCompletionEvent()
	{
		if (Stats.GetSucceededCountInLevel(levelInfo) > 0)
		{
			GameEvents.OnLevelReplayAfterCompletion(levelInfo);
		}
	}

	private void SetButtonAppearance()
	{
		// Defaults are applied first (no border, inactive color, lock sprite) so a tile reused for
		// a different state never keeps the previous look.
		levelBorderImage.gameObject.SetActive(false);
		levelText.text = levelInfo.levelNumber.ToString();
		levelBgImage.color = ColorManager.levelDeactiveColor;
		levelLockImage.sprite = InternalViewPrefabs.Instance.levelLockSprite;
		levelLockImage.color = ColorManager.levelLockActiveColor;

		if (LevelManager.IsLevelUnlocked(levelInfo) || LevelManager.IsToUnlockAllLevels)
		{
			levelText.gameObject.SetActive(true);
			levelDoneImage.gameObject.SetActive(true);
			levelLockImage.gameObject.SetActive(false);
			levelBgImage.color = ColorManager.levelActiveColor;
		}
		else
		{
			levelText.gameObject.SetActive(false);
			levelDoneImage.gameObject.SetActive(false);
			levelLockImage.gameObject.SetActive(true);
		}

		// A completed last level of its type (the next level starts the next type, or is itself
		// for the last hard level) skips the highlight check and keeps its done look.
		if (Stats.GetSucceededCountInLevel(levelInfo) > 0 && LevelManager.GetNextLevelInfo(levelInfo).levelNumber <= levelInfo.levelNumber)
		{
			return;
		}

		CheckToHighlightLastUnlockedLevel();
	}

	private void CheckToHighlightLastUnlockedLevel()
	{
		if (LevelManager.GetLastUnlockedLevelOfLevelType(levelInfo.levelType) == levelInfo.levelNumber)
		{
			levelBorderImage.gameObject.SetActive(true);
			levelBgImage.color = ColorManager.levelSelectColor;
			levelLockImage.sprite = InternalViewPrefabs.Instance.levelUnlockSprite;
			levelLockImage.color = ColorManager.levelLockSelectColor;
			levelLockImage.gameObject.SetActive(true);
			levelText.gameObject.SetActive(false);
			levelDoneImage.gameObject.SetActive(false);
			// Scales from 1 to 1.1 and back every 0.5 seconds with infinite yoyo loops (-1), so it
			// runs until killed in OnDisable.
			scaleTween = holderTransform.DOScale(PV.V_1_1_1 * 1.1f, 0.5f)
			                            .SetEase(Ease.Linear)
			                            .SetLoops(-1, LoopType.Yoyo);
		}
	}
}
