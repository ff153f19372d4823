/*
 * Builds a menu's UI at runtime from shared prefabs and slides its buttons sideways to show the
 * set that fits the item in PurchaseView.currentFocusedItemInfo. Awake instantiates each element
 * under the canvas. It leaves play and level select at x 0 and parks the four purchase-related
 * rects at x 1100. ShowAppopriateButtonSet checks whether the focused item is purchased and, for
 * special characters, compares its unlock conditions with level, score and games-played stats. It
 * then tweens each rect's local x to 0, to 1100 or 1400 on the right, or to -1400 on the left.
 * Scene-load events turn the canvas raycaster off and on so the menu ignores input while a scene
 * loads.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class InternalMenuView : MonoBehaviour
{
	/// <summary>
	/// Length in seconds of every button slide tween. It is static, so a change applies to all
	/// instances at once.
	/// </summary>
	public static float buttonMoveTime = 0.5f;

	/// <summary>
	/// True once the purchased-state layout (play and level select at x 0) has been tweened in. The
	/// purchased branch checks it so it does not re-animate or re-raise the event when that layout
	/// is already showing.
	/// </summary>
	[HideInInspector]
	public bool isPlayButtonVisible;

	/// <summary>
	/// Always set to the opposite of isPlayButtonVisible when ShowAppopriateButtonSet switches
	/// layouts; this class never reads it.
	/// </summary>
	[HideInInspector]
	public bool isBuyWithRubyButtonVisible;

	[Header("Scene Things")]
	public RectTransform highScoreCelebrationRect;

	[Header("Instantiated Things")]
	public Canvas canvas;

	[HideInInspector]
	public RectTransform backgroundRect;

	[HideInInspector]
	public RectTransform tutorialStartRect;

	[HideInInspector]
	public RectTransform backButtonRect;

	[HideInInspector]
	public RectTransform logoRect;

	[HideInInspector]
	public RectTransform menuScoreInfoRect;

	[HideInInspector]
	public RectTransform shareScreenShotRect;

	[HideInInspector]
	public RectTransform playButtonRect;

	[HideInInspector]
	public RectTransform levelSelectButtonRect;

	[HideInInspector]
	public RectTransform videoCurrencyOfferRect;

	/// <summary>
	/// Shown in the Inspector, but Awake overwrites any assigned value with a newly instantiated
	/// currency display.
	/// </summary>
	public RectTransform menuRubyInfoRect;

	public RectTransform menuCharUnlockTokenInfoRect;

	[HideInInspector]
	public RectTransform buyWithRubyRect;

	[HideInInspector]
	public RectTransform buySpecialCharacter;

	[HideInInspector]
	public RectTransform didNotCompleteSpecialCharacterCondition;

	[HideInInspector]
	public RectTransform buyWithTokenRect;

	private InternalViewPrefabs prefabs;

	private Transform canvasTransform;

	/// <summary>
	/// The four X targets are reset at the start of every ShowAppopriateButtonSet call and read
	/// only there. 0 is the visible slot, 1100 is where Awake parks the secondary rects, and 1400
	/// or -1400 pushes a rect further to the right or left.
	/// </summary>
	private float primaryButtonsInitialPositionX;

	private float primaryButtonsFinalPositionX;

	private float secondaryButtonsInitialPositionX;

	private float secondaryButtonsFinalPositionX;

	/// <summary>
	/// Starts with an empty delegate, so it can be raised without a null check even when nothing
	/// has subscribed.
	/// </summary>
	public static event Action OnShowAppropriateButtonSet = delegate
	{
	};

	/// <summary>
	/// Subscribes while enabled. OnDisable removes the same handlers, so a disabled view does not
	/// keep toggling the raycaster.
	/// </summary>
	private void OnEnable()
	{
		GameEvents.OnSceneLoadStarted += OnSceneLoadStarted;
		GameEvents.OnSceneLoadFinished += OnSceneLoadFinished;
	}

	private void OnDisable()
	{
		GameEvents.OnSceneLoadStarted -= OnSceneLoadStarted;
		GameEvents.OnSceneLoadFinished -= OnSceneLoadFinished;
	}

	private void OnSceneLoadStarted()
	{
		// Turning off the raycaster stops the canvas from receiving clicks or taps until
		// OnSceneLoadFinished turns it back on.
		canvas.GetComponent<GraphicRaycaster>().enabled = false;
	}

	private void OnSceneLoadFinished()
	{
		canvas.GetComponent<GraphicRaycaster>().enabled = true;
	}

	/// <summary>
	/// Every rect field is null until this runs, so ShowAppopriateButtonSet can only animate after
	/// Awake has finished.
	/// </summary>
	private void Awake()
	{
		InternalViewManager.SetCanvasProperties(canvas);
		prefabs = InternalViewPrefabs.Instance;
		canvasTransform = canvas.transform;

		backgroundRect = UnityEngine.Object.Instantiate(prefabs.menuView_background, canvasTransform).GetComponent<RectTransform>();

		// The same currency prefab is instantiated twice and configured after creation: the ruby
		// display sits at x 325 and the unlock-token display mirrors it at x -325.
		menuRubyInfoRect = UnityEngine.Object.Instantiate(prefabs.menuView_menuCurrencyInfo, canvasTransform).GetComponent<RectTransform>();
		menuRubyInfoRect.GetComponent<MenuCurrencyInfo>().virtualCurrencyType = VirtualCurrencyType.Ruby;
		menuRubyInfoRect.anchoredPosition3D = new Vector3(325f, 200f, 0f);

		menuCharUnlockTokenInfoRect = UnityEngine.Object.Instantiate(prefabs.menuView_menuCurrencyInfo, canvasTransform).GetComponent<RectTransform>();
		menuCharUnlockTokenInfoRect.GetComponent<MenuCurrencyInfo>().virtualCurrencyType = VirtualCurrencyType.CharacterUnlockToken;
		menuCharUnlockTokenInfoRect.anchoredPosition3D = new Vector3(-325f, 200f, 0f);

		tutorialStartRect = UnityEngine.Object.Instantiate(prefabs.menuView_tutorialStart, canvasTransform).GetComponent<RectTransform>();
		tutorialStartRect.anchoredPosition3D = new Vector3(-150f, -150f, 0f);

		backButtonRect = UnityEngine.Object.Instantiate(prefabs.menuView_back, canvasTransform).GetComponent<RectTransform>();
		backButtonRect.anchoredPosition3D = new Vector3(150f, -150f, 0f);

		menuScoreInfoRect = UnityEngine.Object.Instantiate(prefabs.menuView_menuScoreInfo, canvasTransform).GetComponent<RectTransform>();
		menuScoreInfoRect.anchoredPosition3D = new Vector3(0f, -600f, 0f);

		logoRect = UnityEngine.Object.Instantiate(prefabs.menuView_logo, canvasTransform).GetComponent<RectTransform>();
		logoRect.anchoredPosition3D = new Vector3(0f, -350, 0f);

		playButtonRect = UnityEngine.Object.Instantiate(prefabs.menuView_play, canvasTransform).GetComponent<RectTransform>();
		playButtonRect.anchoredPosition3D = new Vector3(0f, -625, 0f);

		levelSelectButtonRect = UnityEngine.Object.Instantiate(prefabs.menuView_levelSelect, canvasTransform).GetComponent<RectTransform>();
		levelSelectButtonRect.anchoredPosition3D = new Vector3(0f, -450, 0f);

		// The secondary rects start at x 1100, which equals secondaryButtonsInitialPositionX, so a
		// purchased-state call leaves them where they already are. The token button shares the
		// -450 row with level select, and the ruby button shares the -625 row with play.
		buyWithTokenRect = UnityEngine.Object.Instantiate(prefabs.menuView_buyWithCharUnlockToken, canvasTransform).GetComponent<RectTransform>();
		buyWithTokenRect.anchoredPosition3D = new Vector3(1100f, -450, 0f);

		buyWithRubyRect = UnityEngine.Object.Instantiate(prefabs.menuView_buyWithRuby, canvasTransform).GetComponent<RectTransform>();
		buyWithRubyRect.anchoredPosition3D = new Vector3(1100f, -625, 0f);

		buySpecialCharacter = UnityEngine.Object.Instantiate(prefabs.menuView_buySpecialCharacter, canvasTransform).GetComponent<RectTransform>();
		// buySpecialCharacter and didNotCompleteSpecialCharacterCondition share the -625 slot with
		// the ruby button. The method moves only one of them to x 0 at a time.
		buySpecialCharacter.anchoredPosition3D = new Vector3(1100f, -625, 0f);

		didNotCompleteSpecialCharacterCondition = UnityEngine.Object.Instantiate(prefabs.menuView_didNotCompleteSpecialCharacterCondition, canvasTransform).GetComponent<RectTransform>();
		didNotCompleteSpecialCharacterCondition.anchoredPosition3D = new Vector3(1100f, -625, 0f);
	}

	/// <summary>
	/// Chooses one of three layouts. Purchased item: play and level select visible. Ordinary
	/// unpurchased item: ruby and token buy buttons visible. Unpurchased special character: either
	/// the buy-special button or the unmet-condition panel visible. The tweens act on
	/// InternalViewManager.Instance.menuView's rects.
	/// </summary>
	public void ShowAppopriateButtonSet()
	{
		primaryButtonsInitialPositionX = 0f;
		primaryButtonsFinalPositionX = 1400f;
		secondaryButtonsInitialPositionX = 1100f;
		secondaryButtonsFinalPositionX = 0f;
		// Without a focused item there is nothing to decide on, so the method logs and returns
		// before raising the event or moving anything.
		if (PurchaseView.currentFocusedItemInfo == null)
		{
			Debug.LogError("PurchaseView.currentFocusedItemInfo == null");
			return;
		}
		if (IAPStore.IsPurchased(PurchaseView.currentFocusedItemInfo.storeId))
		{
			// A repeat call while the purchased layout is showing does nothing. The event is
			// raised only on the switch into this layout.
			if (!isPlayButtonVisible)
			{
				OnShowAppropriateButtonSet();
				isPlayButtonVisible = true;
				isBuyWithRubyButtonVisible = false;
				// 0f - 0 gives 0, so play and level select return to the centre slot.
				InternalViewManager.Instance.menuView.playButtonRect.DOLocalMoveX(0f - primaryButtonsInitialPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				InternalViewManager.Instance.menuView.levelSelectButtonRect.DOLocalMoveX(primaryButtonsInitialPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				InternalViewManager.Instance.menuView.buyWithRubyRect.DOLocalMoveX(secondaryButtonsInitialPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				InternalViewManager.Instance.menuView.buyWithTokenRect.DOLocalMoveX(secondaryButtonsInitialPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				// The special-character rects go to 1400, past the 1100 used for the ruby and
				// token buttons.
				InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.DOLocalMoveX(primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				InternalViewManager.Instance.menuView.buySpecialCharacter.DOLocalMoveX(primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			}
			return;
		}
		// In the unpurchased path the event and flag updates happen on every call, with no
		// visibility check.
		OnShowAppropriateButtonSet();
		isPlayButtonVisible = false;
		isBuyWithRubyButtonVisible = true;
		if (PurchaseView.currentFocusedItemInfo.isSpecialCharacter)
		{
			// A value of -1 disables a condition. Levels, score and games are checked in that
			// order. Each enabled condition issues its own tweens and, when unmet, writes the
			// shared panel's texts, so a later condition's texts replace an earlier one's. If all
			// three are -1, no rect is moved.
			if (PurchaseView.currentFocusedItemInfo.completeYLevels != -1)
			{
				// Met: every other rect leaves to -1400 and only buySpecialCharacter slides to 0.
				// Example: completeYLevels 10 and 12 unlocked levels makes it purchasable.
				if (LevelManager.GetUnlockedLevels(PurchaseView.currentFocusedItemInfo.gameMode, PurchaseView.currentFocusedItemInfo.levelType) >= PurchaseView.currentFocusedItemInfo.completeYLevels)
				{
					InternalViewManager.Instance.menuView.playButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.levelSelectButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buyWithRubyRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buyWithTokenRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buySpecialCharacter.DOLocalMoveX(secondaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				}
				else
				{
					// For completeYLevels 10, the title reads "COMPLETE 10", two spaces, the level
					// name, " CHALLENGES IN " and the mode name. With 4 levels unlocked, the
					// progress line becomes "4/10".
					string levelConditionTitle = "COMPLETE " + PurchaseView.currentFocusedItemInfo.completeYLevels + "  " + LevelStructureInfos.GetLevelName(PurchaseView.currentFocusedItemInfo.gameMode, PurchaseView.currentFocusedItemInfo.levelType) + " CHALLENGES IN " + GameModeManager.GetGameModeNameForView(PurchaseView.currentFocusedItemInfo.gameMode);
					string levelProgress = LevelManager.GetUnlockedLevels(PurchaseView.currentFocusedItemInfo.gameMode, PurchaseView.currentFocusedItemInfo.levelType) + "/" + PurchaseView.currentFocusedItemInfo.completeYLevels;
					DidNotCompleteSpecialCharacterCondition levelCondition = InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.GetComponent<DidNotCompleteSpecialCharacterCondition>();
					levelCondition.title.text = levelConditionTitle;
					levelCondition.currentStatus.text = levelProgress;
					InternalViewManager.Instance.menuView.playButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.levelSelectButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buyWithRubyRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buyWithTokenRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buySpecialCharacter.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					// Unmet: the condition panel takes the centre slot while buySpecialCharacter
					// is sent to -1400 with the rest.
					InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.DOLocalMoveX(secondaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				}
			}
			if (PurchaseView.currentFocusedItemInfo.scoreXorMore != -1)
			{
				// Compared with ScoreManager.GetHighScore(), which takes no mode argument,
				// although the title names the item's game mode.
				if (ScoreManager.GetHighScore() >= PurchaseView.currentFocusedItemInfo.scoreXorMore)
				{
					InternalViewManager.Instance.menuView.playButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.levelSelectButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buyWithRubyRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buyWithTokenRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buySpecialCharacter.DOLocalMoveX(secondaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				}
				else
				{
					// For scoreXorMore 500 and a high score of 320, the texts become "SCORE 500 IN
					// <mode name>" and "320/500".
					string scoreConditionTitle = "SCORE " + PurchaseView.currentFocusedItemInfo.scoreXorMore + " IN " + GameModeManager.GetGameModeNameForView(PurchaseView.currentFocusedItemInfo.gameMode);
					string scoreProgress = ScoreManager.GetHighScore() + "/" + PurchaseView.currentFocusedItemInfo.scoreXorMore;
					DidNotCompleteSpecialCharacterCondition scoreCondition = InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.GetComponent<DidNotCompleteSpecialCharacterCondition>();
					scoreCondition.title.text = scoreConditionTitle;
					scoreCondition.currentStatus.text = scoreProgress;
					InternalViewManager.Instance.menuView.playButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.levelSelectButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buyWithRubyRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buyWithTokenRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.buySpecialCharacter.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
					InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.DOLocalMoveX(secondaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				}
			}
			if (PurchaseView.currentFocusedItemInfo.playNGames == -1)
			{
				// This early return skips only the games check; any tweens and texts set by the
				// earlier conditions stay in effect.
				return;
			}
			// Same layout as a met level or score condition. It returns so the unmet games panel
			// below is not applied.
			if (Stats.GetGamePlayed() >= PurchaseView.currentFocusedItemInfo.playNGames)
			{
				InternalViewManager.Instance.menuView.playButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				InternalViewManager.Instance.menuView.levelSelectButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				InternalViewManager.Instance.menuView.buyWithRubyRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				InternalViewManager.Instance.menuView.buyWithTokenRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				InternalViewManager.Instance.menuView.buySpecialCharacter.DOLocalMoveX(secondaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
				return;
			}
			// For playNGames 20 after 7 games played, the texts become "PLAY 20 GAMES" and "7/20".
			string gamesConditionTitle = "PLAY " + PurchaseView.currentFocusedItemInfo.playNGames + " GAMES";
			string gamesProgress = Stats.GetGamePlayed() + "/" + PurchaseView.currentFocusedItemInfo.playNGames;
			DidNotCompleteSpecialCharacterCondition gamesCondition = InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.GetComponent<DidNotCompleteSpecialCharacterCondition>();
			gamesCondition.title.text = gamesConditionTitle;
			gamesCondition.currentStatus.text = gamesProgress;
			InternalViewManager.Instance.menuView.playButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			InternalViewManager.Instance.menuView.levelSelectButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			InternalViewManager.Instance.menuView.buyWithRubyRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			InternalViewManager.Instance.menuView.buyWithTokenRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			InternalViewManager.Instance.menuView.buySpecialCharacter.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.DOLocalMoveX(secondaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
		}
		else
		{
			// Ordinary unpurchased item: play and level select leave to -1400, the
			// special-character rects go to 1400 on the right, and the ruby and token buttons
			// slide into the centre.
			InternalViewManager.Instance.menuView.playButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			InternalViewManager.Instance.menuView.levelSelectButtonRect.DOLocalMoveX(0f - primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			InternalViewManager.Instance.menuView.didNotCompleteSpecialCharacterCondition.DOLocalMoveX(primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			InternalViewManager.Instance.menuView.buySpecialCharacter.DOLocalMoveX(primaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			InternalViewManager.Instance.menuView.buyWithRubyRect.DOLocalMoveX(secondaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
			InternalViewManager.Instance.menuView.buyWithTokenRect.DOLocalMoveX(secondaryButtonsFinalPositionX, buttonMoveTime).SetEase(Ease.OutCubic);
		}
	}
}
