/*
 * Declares sixty-two named integer constants in one enum. Their values are implicit and count up
 * from 0 in source order, so UsedLanguageSettings is 0 and PlayedLevelMoreThan_60_Minute is 61.
 * Inserting or reordering a member shifts the value of every member after it.
 */
namespace KochavaAnalytics
{
    public enum CustomEventType
    {
        UsedLanguageSettings,
        UsedTrackOne,
        UsedTrackTwo,
        UsedTrackThree,
        UsedTrackFour,
        UsedDailyFreeSpin,
        UsedSpinByRubies,
        FreeGiftFromHomeOffered,
        FreeGiftFromHomeRedeemed,
        UsedLeaderboard,
        UsedAchievement,
        RedeemedCharacter,
        ViewedHelp,
        /// <summary>
        /// Takes the value 13 from its position, since UsedLanguageSettings is 0 and each following
        /// member adds 1.
        /// </summary>
        FirstOpen,
        ThreeModesPlayedInFirstSession,
        ThreeVideoAdWatchedInFirstSession,
        PlayedMoreThan_1_MinuteInFirstSession,
        PlayedMoreThan_5_MinuteInFirstSession,
        PlayedMoreThan_10_MinuteInFirstSession,
        UsedLike,
        UsedRate,
        OfferedRate,
        RemoveAdPurchased,
        VideoView,
        VideoViewedToSkipLevel,
        CharacterPurchasedWithVideo,
        RevivalVideoOffered,
        RevivalVideoAccepted,
        RevivalVideoRedeemed,
        InterstitialAdDisplayed,
        CompletedLevel,
        FailedToCompleteLevel,
        ModeSwitchedAfterLevel,
        LevelReplayedAfterCompletion,
        ModeSwitched,
        /// <summary>
        /// The ten TotalGamePlayTime thresholds run in ascending minute order, from 35 here to 44
        /// at the 60-minute member.
        /// </summary>
        TotalGamePlayTimeMoreThan_1_Minute,
        TotalGamePlayTimeMoreThan_2_Minute,
        TotalGamePlayTimeMoreThan_3_Minute,
        TotalGamePlayTimeMoreThan_4_Minute,
        TotalGamePlayTimeMoreThan_5_Minute,
        TotalGamePlayTimeMoreThan_10_Minute,
        TotalGamePlayTimeMoreThan_15_Minute,
        TotalGamePlayTimeMoreThan_20_Minute,
        TotalGamePlayTimeMoreThan_30_Minute,
        TotalGamePlayTimeMoreThan_60_Minute,
        PlayedInfiniteGamePlay,
        PlayedLevelGamePlay,
        PlayedGameModeMoreThan_1_Minute,
        PlayedGameModeMoreThan_5_Minute,
        PlayedGameModeMoreThan_10_Minute,
        PlayedGameModeMoreThan_15_Minute,
        PlayedGameModeMoreThan_30_Minute,
        PlayedGameModeMoreThan_60_Minute,
        /// <summary>
        /// The LessThan level thresholds take 53 to 55, and the MoreThan level thresholds that
        /// follow take 56 to 61.
        /// </summary>
        PlayedLevelLessThan_10_Seconds,
        PlayedLevelLessThan_30_Seconds,
        PlayedLevelLessThan_45_Seconds,
        PlayedLevelMoreThan_1_Minute,
        PlayedLevelMoreThan_5_Minute,
        PlayedLevelMoreThan_10_Minute,
        PlayedLevelMoreThan_15_Minute,
        PlayedLevelMoreThan_30_Minute,
        PlayedLevelMoreThan_60_Minute,
    }
}
