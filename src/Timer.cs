/*
 * Measures play time with static float counters that Update advances by Time.deltaTime every
 * frame. Session time always grows, but gameplay time grows only while GlobalData shows active
 * play that is not over, paused or in the tutorial. Lifetime totals are loaded from PlayerPrefs in
 * Start and written back once per second through InvokeRepeating, while the per-session counters
 * start from zero. The OnGamePlay event resets the last-gameplay counter so that it measures only
 * the latest round.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    public const int TIME_10_SECONDS = 10;
    public const int TIME_30_SECONDS = 10;
    public const int TIME_45_SECONDS = 10;
    public const int TIME_1_MINUTE = 60;
    public const int TIME_2_MINUTE = 120;
    public const int TIME_3_MINUTE = 180;
    public const int TIME_4_MINUTE = 240;
    public const int TIME_5_MINUTE = 300;
    public const int TIME_10_MINUTE = 600;
    public const int TIME_15_MINUTE = 900;
    public const int TIME_30_MINUTE = 1800;
    public const int TIME_60_MINUTE = 3600;



    private static float currentSessionTime;
    private static float currentSessionTotalGamePlayTime;
    private static float currentSessionLastGamePlayTime;
    private static float totalSessionTime;
    private static float totalGamePlayTime;
    public static float CurrentSessionTime { get { return currentSessionTime; } }
    public static float CurrentSessionTotalGamePlayTime { get { return currentSessionTotalGamePlayTime; } }
    public static float CurrentSessionLastGamePlayTime { get { return currentSessionLastGamePlayTime; } }
    public static float TotalSessionTime { get { return totalSessionTime; } }
    public static float TotalGamePlayTime { get { return totalGamePlayTime; } }


    /// <summary>
    /// The number of seconds between SaveTimes calls.
    /// </summary>
    private const int INTERVAL_TO_SAVE_TIME = 1;
    private const string KEY_TOTAL_GAMEPLAY_TIME = "key_total_game_time";
    private const string KEY_TOTAL_SESSION_TIME = "key_total_session_time";




    private int _currentSessionTime;
    private int _currentSessionTotalGamePlayTime;
    private int _currentSessionLastGamePlayTime;
    private int _totalSessionTime;
    private int _totalGamePlayTime;

    
    void FixedUpdate()
    {
        _currentSessionTime = (int)currentSessionTime;
        _currentSessionTotalGamePlayTime = (int)currentSessionTotalGamePlayTime;
        _currentSessionLastGamePlayTime = (int)currentSessionLastGamePlayTime;
        _totalSessionTime = (int)totalSessionTime;
        _totalGamePlayTime = (int)totalGamePlayTime;
    }

    private void OnEnable()
    {
        GameEvents.OnGamePlay += OnGamePlay;        
    }
    private void OnDisable()
    {
        GameEvents.OnGamePlay -= OnGamePlay;        
    }

    /// <summary>
    /// Only the last-round counter resets; the session and lifetime gameplay totals keep growing.
    /// </summary>
    private void OnGamePlay()
    {
        currentSessionLastGamePlayTime = 0;
    }

    void Start()
    {
        // GetFloat returns 0 for a key that was never saved, so a first launch starts both totals
        // at zero. Start runs before this object's first Update, so the loaded values are not
        // overwritten.
        totalSessionTime = PlayerPrefs.GetFloat(KEY_TOTAL_SESSION_TIME);
        totalGamePlayTime = PlayerPrefs.GetFloat(KEY_TOTAL_GAMEPLAY_TIME);
        InvokeRepeating("SaveTimes", 0, INTERVAL_TO_SAVE_TIME);
    }

    void Update()
    {
        // Each active Timer adds to the same statics, so two instances would count time twice. At
        // 60 frames per second, each frame adds about 0.0167 seconds.
        currentSessionTime += Time.deltaTime;
        totalSessionTime += Time.deltaTime;

        if(!GlobalData.isInGamePlay || GlobalData.isInGameOver || GlobalData.isInPause || GlobalData.isInTutorial) { return; }
        currentSessionLastGamePlayTime += Time.deltaTime;
        currentSessionTotalGamePlayTime += Time.deltaTime;
        totalGamePlayTime += Time.deltaTime;
    }

    private void SaveTimes()
    {
        PlayerPrefs.SetFloat(KEY_TOTAL_GAMEPLAY_TIME, totalGamePlayTime);
        PlayerPrefs.SetFloat(KEY_TOTAL_SESSION_TIME, totalSessionTime);
    }
}
