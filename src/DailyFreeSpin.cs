using System;
using UnityEngine;

/// <summary>
/// One free fortune wheel spin a day: offered when no free spin was taken yet or a day has passed
/// since the last one.
/// </summary>
public class DailyFreeSpin : MonoBehaviour
{
    public static DailyFreeSpin Instance;

    private const string KEY_LAST_FREE_SPIN_DATE_TIME = "key_last_free_spin_date_time";
    private const int FREE_SPIN_INTERVAL_HOURS = 24;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public bool IsToOfferFreeSpin()
    {
        if (!PlayerPrefs.HasKey(KEY_LAST_FREE_SPIN_DATE_TIME))
        {
            return true;
        }

        DateTime lastFreeSpinDateTime = new DateTime(long.Parse(PlayerPrefs.GetString(KEY_LAST_FREE_SPIN_DATE_TIME)), DateTimeKind.Utc);
        return DateTime.UtcNow >= lastFreeSpinDateTime.AddHours(FREE_SPIN_INTERVAL_HOURS);
    }

    /// <summary>
    /// Time left until the next free spin, as hh:mm:ss (GiftManager's form for the gift).
    /// </summary>
    public string GetTimeLeftToNextFreeSpin()
    {
        TimeSpan timeLeft = new DateTime(long.Parse(PlayerPrefs.GetString(KEY_LAST_FREE_SPIN_DATE_TIME)), DateTimeKind.Utc).AddHours(FREE_SPIN_INTERVAL_HOURS) - DateTime.UtcNow;
        return string.Format("{0:00}:{1:00}:{2:00}", (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);
    }

    public void SaveLastFreeSpinDateTime()
    {
        PlayerPrefs.SetString(KEY_LAST_FREE_SPIN_DATE_TIME, DateTime.UtcNow.Ticks.ToString());
    }
}
