/// <summary>
/// Process-wide state flags shared by all scenes; the managers set and clear them, and nothing here
/// keeps them consistent with each other.
/// </summary>
public class GlobalData
{
    // variables to keep track of the current state
    public static bool  isInGameOver;
    public static bool  isInGamePlay;
    public static bool  isInTutorial;
    public static bool  isInPause;
    public static bool  isInRevival;

    public static bool  isToCallAdExpert;

    public static bool  isToShowLevelFinishView;
    public static bool  isToShowLevelSelectView;
}
