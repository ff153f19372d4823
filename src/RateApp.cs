using UnityEngine;

/// <summary>
/// Asks for a store rating after a number of finished games, at most three times and never again
/// once the player has rated. The prompt takes the place of the post-game ad: it opens when the
/// next scene has loaded.
/// </summary>
public static class RateApp
{
    private const string KEY_GAMES_FINISHED = "key_rate_games_finished";
    private const string KEY_LAST_RATE_OFFERED = "key_last_rate_offered";
    private const string KEY_RATE_DONE = "key_rate_done";

    /// <summary>
    /// Finished games before FirstRate, SecondRate and ThirdRate.
    /// </summary>
    private static readonly int[] GAMES_FINISHED_TO_RATE = { 5, 15, 30 };

    private static RateType rateTypeToOffer = RateType.None;
    private static RateType lastRateOffered = RateType.None;

    static RateApp()
    {
        GameEvents.OnSceneLoadFinished += OfferRateIfDue;
    }

    /// <summary>
    /// Called once at the end of every game or level, which it counts. A true answer books the
    /// prompt for the next scene load.
    /// </summary>
    public static bool IsRateTime()
    {
        int gamesFinished = PlayerPrefs.GetInt(KEY_GAMES_FINISHED) + 1;
        PlayerPrefs.SetInt(KEY_GAMES_FINISHED, gamesFinished);

        RateType nextRateType = (RateType)(PlayerPrefs.GetInt(KEY_LAST_RATE_OFFERED) + 1);

        if (PlayerPrefs.HasKey(KEY_RATE_DONE) || nextRateType > RateType.ThirdRate)
        {
            return false;
        }

        if (gamesFinished < GAMES_FINISHED_TO_RATE[(int)nextRateType - 1])
        {
            return false;
        }

        rateTypeToOffer = nextRateType;
        return true;
    }

    /// <summary>
    /// The rate pop-up's positive answer.
    /// </summary>
    public static void Rate()
    {
        Rate(lastRateOffered);
    }

    public static void Rate(RateType rateType)
    {
        PlayerPrefs.SetInt(KEY_RATE_DONE, 1);
        Application.OpenURL(CONSTANT.RATE_URL);

        GameEvents.OnRateDone(rateType);
    }

    private static void OfferRateIfDue()
    {
        if (rateTypeToOffer == RateType.None)
        {
            return;
        }

        lastRateOffered = rateTypeToOffer;
        rateTypeToOffer = RateType.None;
        PlayerPrefs.SetInt(KEY_LAST_RATE_OFFERED, (int)lastRateOffered);

        GameEvents.OnRateOffered(lastRateOffered);
        Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.rate)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.enjoying_the_game)), NotificationType.Rate);
    }
}
