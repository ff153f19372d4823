using System;
using System.Linq.Expressions;
using UnityEngine;

public class GameManager
{
    /// <summary>
    /// Time.time at the start of the current run; GameOver and LevelOver subtract it to get the
    /// seconds played.
    /// </summary>
    private static float                gameStartTime;

    /// <summary>Holds the type of the last called gamePlay function ( GamePlay() or LevelPlay() ) </summary>
    private static GAMEPLAY_TYPE        gamePlayType;
    public static GAMEPLAY_TYPE         GamePlayType { get { return gamePlayType; } }
    public static bool                  IsTutorialViewFromButton;
	public static bool                  IsToLoadGamePlayAfterTutorial;

    //-----------------------------------------------------------------------------------------------------
    // INFINITE Game
    //-----------------------------------------------------------------------------------------------------
    /// <summary>Prepare the infinite game play</summary>
	public static void GamePlay(int score = 0)
    {
        // set current gamePlayType
        gamePlayType = GAMEPLAY_TYPE.INFINITE;

        // set flags
        GlobalData.isInGamePlay = true;
        GlobalData.isInGameOver = false;
        GlobalData.isInTutorial = false;

        // assign some values
        gameStartTime = Time.time;
        
        // reset scores for new play
        ScoreManager.SetScore(score);
        // Run currency starts at zero on every start, including a revival, because GameOver
        // already paid the previous run's rubies.
        CurrencyManager.SetCurrency(0);

        // fire event
        GameEvents.OnGamePlay();

        // A revival restarts the run through GamePlay and then opens the pause pop-up at once, so
        // play resumes only after the player unpauses.
        if (GlobalData.isInRevival)
        {
            Pause();
        }
    }

    private static Action revivalCallback = null;

    /// <summary>
    /// Order matters: isInRevival must be true before GamePlay runs so that GamePlay pauses; the
    /// restored score is the one SaveLastScore stored at the last game over.
    /// </summary>
    public static void RevivalGamePlay()
    {
        AdExpert.alreadyInRevival = true;

        // set flag
        GlobalData.isInRevival = true;

        // fire event
        GameEvents.OnRevival();

        // reload level
        GamePlay(ScoreManager.GetLastScore());
    }

    /// <summary>
    /// Stats and the ruby payout read ScoreManager and CurrencyManager before the flags change and
    /// the next scene loads.
    /// </summary>
    public static void GameOver(Scenes sceneToLoad, float sceneLoadDelay = 0f)
    {
        // update current stats with the latest data (time played, score, diamonds mined, etc)
        Stats.UpdateGamePlayStats(ScoreManager.Score, CurrencyManager.Ruby, (Time.time - gameStartTime));

        // give all virtual currency at the end of the game play ( when it was not given during the play )
        CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.Ruby, CurrencyManager.Ruby);

        // make sure to save highScore after a successful play
        ScoreManager.SaveHighScore();

        // and save lastScore too for the revival mode
        ScoreManager.SaveLastScore();

        // set flags
        GlobalData.isInGameOver = true;
        GlobalData.isInGamePlay = false;
        GlobalData.isInTutorial = false;
        // Clearing isInRevival here means a revival applies to one restart only.
        GlobalData.isInRevival  = false;

        // fire events
        GameEvents.OnGameOver();

        CheckToSetAdExpertFlag();

        // During a challenge no scene is loaded here.
        if (!ChallengerManager.Instance.IsInChallenge)
            Navigation.LoadScene(sceneToLoad, sceneLoadDelay);

        System.GC.Collect();
    }

    public static void ResetFlags()
    {
        GlobalData.isInGameOver = false;
        GlobalData.isInGamePlay = false;
        GlobalData.isInTutorial = false;
    }

    // tutorial
    public static void TutorialEnd(Scenes sceneToLoad, float sceneLoadDelay = 0f)
	{
        ResetFlags();

		Navigation.LoadScene(sceneToLoad, sceneLoadDelay);
	}

    //-----------------------------------------------------------------------------------------------------
	// Level Play
	//-----------------------------------------------------------------------------------------------------
	/// <summary>Prepare the game play of a level</summary>
	public static void LevelPlay(LevelInfo levelInfo)
    {
        // set current gamePlayType
        gamePlayType = GAMEPLAY_TYPE.LEVEL;

        // assign some values
        gameStartTime = Time.time;
        // set flags
        GlobalData.isInGamePlay = true;
        GlobalData.isInGameOver = false;

        // reset scores at every new play
        ScoreManager.SetScore(0);
        CurrencyManager.SetCurrency(0);

        // fire events
        GameEvents.OnLevelStart(levelInfo);
        GameEvents.OnGamePlay();
    }

    /// <summary>
    /// Stats and payout must come before the scene reload, which starts the next state; the view
    /// flags are set only outside a challenge and tell the reloaded scene which view to open.
    /// </summary>
    public static void LevelOver(float sceneLoadDelay, bool isLevelAbandoned = false, bool isFromChallenge = false)
    {
        // update current stats with the latest data (time played, score, diamonds mined, etc)
        Stats.UpdateLevelPlayStats(LevelManager.CurrentLevelInfo, (Time.time - gameStartTime));

        // give all virtual currency at the end of the game play
        CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.Ruby, CurrencyManager.Ruby);

        // reset flags
        GlobalData.isInGamePlay = false;
        GlobalData.isInGameOver = true;

        if (!isFromChallenge)
        {
            if (isLevelAbandoned)
            {
                GlobalData.isToShowLevelSelectView = true;
            }
            else
            {
                GlobalData.isToShowLevelFinishView = true;
            }
        }

        // fire events
        GameEvents.OnGameOver();

        CheckToSetAdExpertFlag();

        // reload scene
        Navigation.LoadScene(Navigation.GetCurrentScene(), sceneLoadDelay);

        System.GC.Collect();
    }

    public static void Pause()
    {
        Notification.HideProgressBar();

        // timeScale 0 stops scaled time, so Time.time also stops while paused.
        Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.paused)), string.Empty, NotificationType.Pause);
        GlobalData.isInPause = true;
        Time.timeScale = 0;
    }

    public static void UnPause()
    {
        Time.timeScale = 1;
        GlobalData.isInPause = false;
    }

    public static void ShowRevivalVideo()
    {
        // The delegate is created once and reused on every later call.
        if (revivalCallback == null)
            revivalCallback = new Action(RevivalGamePlay);

        AdExpert.ShowVideoAd(revivalCallback);
    }

	//-----------------------------------------------------------------------------------------------------
	// Tutorial
	//-----------------------------------------------------------------------------------------------------
	/// <summary>Prepare the tutorial</summary>
	public static void Tutorial()
    {
        // set current gamePlayType
        gamePlayType = GAMEPLAY_TYPE.INFINITE;

        // set flags
        GlobalData.isInGamePlay = true;
        GlobalData.isInGameOver = false;
        GlobalData.isInTutorial = true;

        // reset scores at every new play
        ScoreManager.SetScore(0);
        CurrencyManager.SetCurrency(0);

        // fire event
        GameEvents.OnTutorial();
        GameEvents.OnGamePlay();
    }

    
    //-----------------------------------------------------------------------------------------------------
    // Common
    //-----------------------------------------------------------------------------------------------------
    public static void ResetRevivalFlag()
    {
        GlobalData.isInRevival = false;
    }

    // if there is no an ad (like rate popup that appears) that is to be shown at the end of the this game over cycle
    // then call ad locally else return local ad call to parent 
    private static void CheckToSetAdExpertFlag()
    {
        // Defaults to true; when the rate-app prompt is due it is set false, so the ad call is
        // left to elsewhere for this game over cycle.
        GlobalData.isToCallAdExpert = true;

        if (RateApp.IsRateTime())
        {
            GlobalData.isToCallAdExpert = false;
        }
    }

    public static void SetGamePlayType(GAMEPLAY_TYPE _gamePlayType) { gamePlayType = _gamePlayType; }
}
