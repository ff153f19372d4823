using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Daily gift: a gift is offered when none was taken yet or a day has passed since the last one;
/// until then GameEvents.OnInactiveGift is raised every second with the time left in
/// giftCountDownTime.
/// </summary>
public class GiftManager : MonoBehaviour
{
    public static GiftManager Instance;

    /// <summary>
    /// The gift on offer, read by the gift pop-ups and by CollectGift.
    /// </summary>
    public static GiftType giftType;
    /// <summary>
    /// Time left until the next gift, as hh:mm:ss.
    /// </summary>
    public static string giftCountDownTime = string.Empty;

    private const string KEY_LAST_GIFT_DATE_TIME = "key_last_gift_date_time";
    private const int GIFT_INTERVAL_HOURS = 24;
    private const int RUBY_GIFT_AMOUNT = 25;
    private const int TOKEN_GIFT_AMOUNT = 1;

    /// <summary>
    /// The first gift is rubies; later gifts are picked from these.
    /// </summary>
    private static readonly GiftType[] DAILY_GIFTS = { GiftType.FreeRuby, GiftType.FreeSpinToken, GiftType.FreeLevelUnlockToken, GiftType.FreeCharUnlockToken, GiftType.LikeForRuby, GiftType.RateForRuby };

    private bool isGiftActive;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Start()
    {
        InvokeRepeating("CheckGift", 0f, 1f);
    }

    /// <summary>
    /// Invoked by name every second; renaming it breaks InvokeRepeating silently.
    /// </summary>
    private void CheckGift()
    {
        TimeSpan timeLeft = GetTimeLeftToNextGift();

        if (timeLeft <= TimeSpan.Zero)
        {
            // The offer is made once, when the gift becomes active.
            if (!isGiftActive)
            {
                isGiftActive = true;
                giftType = PlayerPrefs.HasKey(KEY_LAST_GIFT_DATE_TIME) ? DAILY_GIFTS[Random.Range(0, DAILY_GIFTS.Length)] : GiftType.FreeRuby;
                GameEvents.OnFreeGiftOffered();
            }

            GameEvents.OnActiveGift();
        }
        else
        {
            isGiftActive = false;
            giftCountDownTime = string.Format("{0:00}:{1:00}:{2:00}", (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);

            GameEvents.OnInactiveGift();
        }
    }

    private TimeSpan GetTimeLeftToNextGift()
    {
        if (!PlayerPrefs.HasKey(KEY_LAST_GIFT_DATE_TIME))
        {
            return TimeSpan.Zero;
        }

        DateTime lastGiftDateTime = new DateTime(long.Parse(PlayerPrefs.GetString(KEY_LAST_GIFT_DATE_TIME)), DateTimeKind.Utc);
        return lastGiftDateTime.AddHours(GIFT_INTERVAL_HOURS) - DateTime.UtcNow;
    }

    public void SaveLastGiftDateTime()
    {
        PlayerPrefs.SetString(KEY_LAST_GIFT_DATE_TIME, DateTime.UtcNow.Ticks.ToString());
    }

    /// <summary>
    /// Gives the gift on offer; rubies for the ruby, like and rate gifts.
    /// </summary>
    public static void CollectGift()
    {
        switch (giftType)
        {
            case GiftType.FreeSpinToken:
                CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.SpinToken, TOKEN_GIFT_AMOUNT);
                break;
            case GiftType.FreeLevelUnlockToken:
                CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.LevelUnlockToken, TOKEN_GIFT_AMOUNT);
                break;
            case GiftType.FreeCharUnlockToken:
                CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.CharacterUnlockToken, TOKEN_GIFT_AMOUNT);
                break;
            default:
                CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.Ruby, RUBY_GIFT_AMOUNT);
                break;
        }

        GameEvents.OnFreeGiftRedeemed();
    }

    public static void Like()
    {
        Application.OpenURL(CONSTANT.FB_PAGE_LINK);
    }

    public static void Rate()
    {
        RateApp.Rate(RateType.GiftRate);
    }
}
