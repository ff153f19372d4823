/// <summary>
/// Holds the English default text for every message, one public static string per entry. The field
/// names are the lookup keys: Localize.GetMemberName(() =&gt; Messages.oops) returns "oops" for
/// GetTextValue. SaveDefaultLanguage reads every field by reflection to write key,text lines.
/// Renaming a field therefore changes its key, and every language table must use the new name.
/// </summary>
public class Messages
{
    public static string accept = "Accept";
    public static string access_permission = "Access Permission";
    public static string best = "BEST";
	public static string best_score = "BEST SCORE";
    public static string cancel = "CANCEL";
    public static string congratulation = "CONGRATULATION!";
	public static string continue_playing = "CONTINUE PLAYING";
	public static string collect = "COLLECT";
	public static string download_this_amazing_game = "#quak is so much FUN!!!Download this amazing game! https://quak.example/download";
	public static string daily_free_spin_available_in = "daily free spin available in";
	public static string exit = "Exit";
    public static string easy = "EASY";
    public static string game_over = "GAME OVER";
	public static string get_your_daily_free_spin_come_back_everyday_for_your_free_spin = "get your daily free spin come back everyday for your free spin";
	public static string hours = "hours";
    public static string hard = "HARD";
	/// <summary>
	/// Contains a comma; ChangeLanguage splits each line only at its first comma, so the whole
	/// sentence stays one value.
	/// </summary>
	public static string enjoying_the_game = "Enjoying the game? If you have a minute, please leave us a review!";
	public static string incomplete_level = "INCOMPLETE LEVEL";
	/// <summary>
	/// The score 100 is fixed text in this default and is not filled in by the shown code.
	/// </summary>
	public static string just_managed_a_score = "Just managed a score in #quack of 100! Download the game at https://quak.example/share";
    public static string language = "LANGUAGE";
    public static string later = "Later";
	public static string level = "Level";
    public static string level_complete = "LEVEL COMPLETE";
    public static string level_failed = "LEVEL FAILED";
    public static string level_locked = "LEVEL LOCKED";
    public static string more = "more";
    public static string more_games = "MORE GAMES";
    public static string minutes = "minutes";
    public static string medium = "MEDIUM";
    public static string no = "NO";
    public static string needs_read_write = "Quak needs read and write permission to include screenshot in your share message.";
    /// <summary>
    /// The @ lets a keyword be used as a name; the field's reflected name, and so its key, is new,
    /// without the @.
    /// </summary>
    public static string @new = "NEW";
    public static string next_level = "NEXT LEVEL";
    public static string news = "NEWS";
	public static string new_features_added = "New features added";
	public static string new_mode = "New Mode";
	public static string new_level = "New Level";
	public static string oops = "OOPS!";
    public static string ok = "OK";
    public static string paused = "PAUSED";
    public static string purchase = "PURCHASE";
    public static string quit_game = "Quit The Game ?";
    public static string rate = "RATE";
    public static string resume = "RESUME";
    public static string resume_game = "RESUME GAME?";
	public static string removed_all_ad = "Removed all ADS!!";
	public static string restored_all_items = "Restored all items!";
	public static string shared_title = "#quack";
    public static string share = "SHARE";
    public static string share_anyway = "Share Anyway";
	public static string successfully_purchased = "Successfully Purchased";
	public static string score = "Score";
	public static string settings = "SETTINGS";
	public static string sorry = "SORRY!";
	public static string seconds = "seconds";
	public static string timeup = "TIME UP";
	public static string tutorial = "TUTORIAL";
	public static string there_was_a_problem_connection_to_the_network = "There was a problem connecting to the network! Try again.";
	public static string there_was_a_problem_during_purchase = "There was a problem during purchase! Please try again.";
	public static string there_was_a_problem_during_restore_purchase = "There was a problem during restore purchase! Please try again.";
	public static string unlocked = "UNLOCKED";
	public static string video_stopped_by_user = "Video cancelled - No bonus life acquired";
	public static string video_stopped_by_user_in_incentive_bonus = "Video cancelled - No stars acquired!";
	public static string yes = "YES";
    /// <summary>
    /// The amount 25 appears in both the name and the text, so the key itself would change if the
    /// number changed.
    /// </summary>
    public static string you_won_25_rubies = "You won 25 rubies";
	public static string you_receive_25_rubies = "You receive 25 rubies";
    public static string you_receive_50_rubies = "You receive 50 rubies";
    public static string you_dont_have_enough_rubies = "you don't have enough rubies";
    /// <summary>
    /// Game-name entries; degree_360 uses an underscore, while the matching store ID prefix in
    /// IAPStoreIDS is degree360.
    /// </summary>
    public static string duckling = "DUCKLING";
    public static string dotzy = "DOTZY";
    public static string stairway = "STAIRWAY";
    public static string nail_it = "NAIL IT";
    public static string qubely = "QUBELY";
    public static string degree_360 = "360 DEGREE";
    public static string dropple = "DROPPLE";
}
