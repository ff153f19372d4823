/*
 * A static hub of public Action fields through which parts of the game signal to each other
 * without direct references: one side subscribes with +=, another invokes the field. Every field
 * starts as an empty anonymous delegate, so invoking one with no subscribers runs nothing instead
 * of throwing. Since these are plain fields and not C# events, any code can invoke them, and
 * assigning with = instead of += discards every handler added so far, the empty one included.
 */
using System;

public class GameEvents
{
	/// <summary>
	/// Invoking this as OnVideoAdWatch() needs no null check only while the field keeps a delegate;
	/// setting it to null would make the next invocation throw.
	/// </summary>
	public static Action OnVideoAdWatch = delegate()
	{
	};

	public static Action OnInterstitialAdWatch = delegate()
	{
	};

	public static Action OnRevivalOffered = delegate()
	{
	};

	/// <summary>
	/// The typed fields pass a value to each handler, so an invoker must supply a MenuButtonType
	/// and every subscriber must accept one.
	/// </summary>
	public static Action<MenuButtonType> OnButtonPressed = delegate(MenuButtonType buttonType)
	{
	};

	public static Action<ItemInfo> OnCharacterPurchasedWithVideo = delegate(ItemInfo item)
	{
	};

	public static Action OnCurrencyIncreasedInGamePlay = delegate()
	{
	};

	public static Action<VirtualCurrencyType> OnNotEnoughCurrency = delegate(VirtualCurrencyType currencyType)
	{
	};

	public static Action<SpinType> OnFortuneWheelSpin = delegate(SpinType spinType)
	{
	};

	public static Action OnFreeGiftOffered = delegate()
	{
	};

	public static Action OnFreeGiftRedeemed = delegate()
	{
	};

	public static Action OnWatchFreeVideo = delegate()
	{
	};

	public static Action OnGamePlay = delegate()
	{
	};

	public static Action OnGameOver = delegate()
	{
	};

	public static Action OnTutorial = delegate()
	{
	};

	public static Action OnRevival = delegate()
	{
	};

	public static Action OnGameModeSwitched = delegate()
	{
	};

	public static Action OnModeChangeStart = delegate()
	{
	};

	public static Action OnActiveGift = delegate()
	{
	};

	public static Action OnInactiveGift = delegate()
	{
	};

	public static Action<LevelInfo> OnLevelStart = delegate(LevelInfo level)
	{
	};

	public static Action OnLevelBackButtonPressed = delegate()
	{
	};

	public static Action<LevelInfo> OnLevelButtonPressed = delegate(LevelInfo level)
	{
	};

	public static Action<LevelInfo> OnLevelReplayAfterCompletion = delegate(LevelInfo level)
	{
	};

	public static Action OnSkipLevelPressed = delegate()
	{
	};

	public static Action OnLevelSelectPressed = delegate()
	{
	};

	public static Action OnPlayButtonPressed = delegate()
	{
	};

	public static Action OnItemPurchased = delegate()
	{
	};

	public static Action OnItemFocused = delegate()
	{
	};

	public static Action OnSceneLoadStarted = delegate()
	{
	};

	public static Action OnSceneLoadFinished = delegate()
	{
	};

	public static Action OnBackButtonPressedInTutorial = delegate()
	{
	};

	public static Action OnNotificationPopupOpen = delegate()
	{
	};

	public static Action OnNotificationPopupClose = delegate()
	{
	};

	public static Action OnPauseBackButtonPressed = delegate()
	{
	};

	public static Action OnRevivalAccepted = delegate()
	{
	};

	public static Action OnRevivalDeclined = delegate()
	{
	};

	public static Action OnApplicationExit = delegate()
	{
	};

	public static Action<RateType> OnRateOffered = delegate(RateType rateType)
	{
	};

	public static Action<RateType> OnRateDone = delegate(RateType rateType)
	{
	};

	public static Action<LevelInfo> OnReplayLevelButtonPressed = delegate(LevelInfo level)
	{
	};

	public static Action OnScoreIncreased = delegate()
	{
	};

	public static Action OnHighScoreAchieved = delegate()
	{
	};

	public static Action OnFXToggled = delegate()
	{
	};

	public static Action OnMusicToggled = delegate()
	{
	};

	/// <summary>
	/// The payload type is nested inside SoundManager, so subscribers take that nested type as
	/// their parameter.
	/// </summary>
	public static Action<SoundManager.BACKGROUND_TRACK> OnBackgroundTrackChanged = delegate(SoundManager.BACKGROUND_TRACK track)
	{
	};

	/// <summary>
	/// Invoked like the others: whatever handlers are attached run in the order they were added.
	/// </summary>
	public static Action PlaySuspenseSound = delegate()
	{
	};

	public static Action StopSuspenseSound = delegate()
	{
	};

	public static Action OnVibrationToggled = delegate()
	{
	};
}
