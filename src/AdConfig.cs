/*
 * Holds ad timing settings and a per-game-mode score threshold for revival.
 * GetMinimumScoreForExpertRevival reads GameModeManager.CURRENT_GAME_MODE on each call and returns
 * the private constant for that mode. The threshold therefore follows whatever mode is active at
 * the moment of the call.
 */
using UnityEngine;

public static class AdConfig
{
    public const float percentageForExpertRevival = 0.8f; //* You should not show revival ads until this % of score from the user is achievable 
    /// <summary>
    /// These per-mode constants are private, so callers can reach them only through
    /// GetMinimumScoreForExpertRevival.
    /// </summary>
    private const int DOTZY_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 99999;
    private const int DROPPLE_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 70;
    private const int DEGREE360_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 50;
    private const int NAIL_IT_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 60;
    private const int STAIRWAY_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 50;
    private const int QUBELY_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 50;
    private const int RINGLE_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 80;
    private const int MAD_HEAD_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 10;
    private const int TUNNEL_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 400;
    private const int DUCKLING_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 65;
    private const int BUMBLE_UP_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 65;
    private const int TICKY_TAP_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 65;
    private const int SWING_DWING_MINIMUM_SCORE_FOR_EXPERT_REVIVAL = 65;

    /// <summary>
    /// The mode is read on every call rather than cached, so a mode change is picked up at once.
    /// For example, in GameMode.TUNNEL this returns 400, and in GameMode.MAD_HEAD it returns 10.
    /// </summary>
    public static int GetMinimumScoreForExpertRevival()
    {
        switch (GameModeManager.CURRENT_GAME_MODE)
        {
            case GameMode.DOTZY:
                return DOTZY_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.DROPPLE:
                return DROPPLE_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.DEGREE360:
                return DEGREE360_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.NAIL_IT:
                return NAIL_IT_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.STAIRWAY:
                return STAIRWAY_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.QUBELY:
                return QUBELY_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.RINGLE:
                return RINGLE_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.MAD_HEAD:
                return MAD_HEAD_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.TUNNEL:
                return TUNNEL_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.DUCKLING:
                return DUCKLING_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.BUMBLE_UP:
                return BUMBLE_UP_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.TICKY_TAP:
                return TICKY_TAP_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            case GameMode.SWING_DWING:
                return SWING_DWING_MINIMUM_SCORE_FOR_EXPERT_REVIVAL;
            // Any mode without its own case, including modes added to GameMode later, gets a
            // threshold of 0.
            default:
                return 0;
        }
    }

    /// <summary>
    /// These timing values are static fields, not const like the thresholds above, so any code can
    /// overwrite them at runtime.
    /// </summary>
    public static int minSecondsToShowFirstAd = 90;
    public static int minSecondsWaitAfterVideoAdToShowInterstitial = 30;
    public static int minSecondsWaitAfterInterstitialAd = 90;
    public static int minGameplayWaitAfterInterstitialAd = 5;
    public static int minSecondsWaitForRevival = 30;
}
