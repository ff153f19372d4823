/// <summary>
/// Holds the achievement and leaderboard identifiers as string constants, one per name, so callers
/// refer to a name instead of retyping its value. There are forty constants: eight leaderboards,
/// one per game, and thirty-two achievements, each tied to a score or level threshold in its name.
/// Because each is a const, its value is copied into every caller at compile time, so changing a
/// value only takes effect in code that is rebuilt.
/// </summary>
public static class GPGSIds
{
	/// <summary>
	/// Entries are not grouped by game or threshold, so find an identifier by its name rather than
	/// by its position in the list.
	/// </summary>
	public const string achievement_stairway__score_25 = "YOUR_ID_achievement_stairway__score_25";
	public const string achievement_ringle__score_25 = "YOUR_ID_achievement_ringle__score_25";
	/// <summary>
	/// Nail-it names differ in their underscore counts, for example nail_it___score_350 against
	/// nail_it__score_10, so each must be used exactly as spelled.
	/// </summary>
	public const string achievement_nail_it___score_350 = "YOUR_ID_achievement_nail_it___score_350";
	public const string achievement_sneaky__score_400 = "YOUR_ID_achievement_sneaky__score_400";
	/// <summary>
	/// Leaderboard constants start with leaderboard_ and hold best scores; the achievement
	/// constants for the same game share the game part of the name.
	/// </summary>
	public const string leaderboard_360_degree__best_scores = "YOUR_ID_leaderboard_360_degree__best_scores";
	public const string achievement_360_degree__score_500 = "YOUR_ID_achievement_360_degree__score_500";
	public const string achievement_nail_it___score_150 = "YOUR_ID_achievement_nail_it___score_150";
	public const string leaderboard_qubely_best_scores = "YOUR_ID_leaderboard_qubely_best_scores";
	public const string leaderboard_sneaky_best_scores = "YOUR_ID_leaderboard_sneaky_best_scores";
	public const string achievement_qubely__score_100 = "YOUR_ID_achievement_qubely__score_100";
	public const string achievement_sneaky__score_50 = "YOUR_ID_achievement_sneaky__score_50";
	public const string leaderboard_dotzy__best_scores = "YOUR_ID_leaderboard_dotzy__best_scores";
	public const string leaderboard_nail_it__best_scores = "YOUR_ID_leaderboard_nail_it__best_scores";
	/// <summary>
	/// The Dotzy achievements count levels, not scores: 3, 6, 20 and 40.
	/// </summary>
	public const string achievement_dotzy__level_20 = "YOUR_ID_achievement_dotzy__level_20";
	public const string achievement_dropple__score_10 = "YOUR_ID_achievement_dropple__score_10";
	public const string achievement_qubely__score_250 = "YOUR_ID_achievement_qubely__score_250";
	public const string achievement_nail_it__score_10 = "YOUR_ID_achievement_nail_it__score_10";
	public const string achievement_360_degree__score_10 = "YOUR_ID_achievement_360_degree__score_10";
	public const string achievement_sneaky__score_200 = "YOUR_ID_achievement_sneaky__score_200";
	public const string achievement_dotzy__level_3 = "YOUR_ID_achievement_dotzy__level_3";
	public const string achievement_dotzy__level_6 = "YOUR_ID_achievement_dotzy__level_6";
	public const string leaderboard_ringle_best_scores = "YOUR_ID_leaderboard_ringle_best_scores";
	public const string achievement_nail_it___score_25 = "YOUR_ID_achievement_nail_it___score_25";
	public const string achievement_qubely__score_25 = "YOUR_ID_achievement_qubely__score_25";
	public const string achievement_sneaky__score_10 = "YOUR_ID_achievement_sneaky__score_10";
	public const string achievement_ringle__score_250 = "YOUR_ID_achievement_ringle__score_250";
	public const string achievement_ringle__score_500 = "YOUR_ID_achievement_ringle__score_500";
	public const string achievement_dropple__score_25 = "YOUR_ID_achievement_dropple__score_25";
	public const string achievement_360_degree__score_200 = "YOUR_ID_achievement_360_degree__score_200";
	public const string achievement_stairway__score_100 = "YOUR_ID_achievement_stairway__score_100";
	public const string achievement_360_degree__score_25 = "YOUR_ID_achievement_360_degree__score_25";
	public const string achievement_qubely__score_5 = "YOUR_ID_achievement_qubely__score_5";
	public const string leaderboard_stairway__best_scores = "YOUR_ID_leaderboard_stairway__best_scores";
	public const string achievement_stairway__score_10 = "YOUR_ID_achievement_stairway__score_10";
	public const string achievement_dropple__score_250 = "YOUR_ID_achievement_dropple__score_250";
	public const string achievement_dropple__score_500 = "YOUR_ID_achievement_dropple__score_500";
	public const string achievement_ringle__score_50 = "YOUR_ID_achievement_ringle__score_50";
	public const string achievement_dotzy__level_40 = "YOUR_ID_achievement_dotzy__level_40";
	public const string leaderboard_dropple__best_scores = "YOUR_ID_leaderboard_dropple__best_scores";
	public const string achievement_stairway__score_250 = "YOUR_ID_achievement_stairway__score_250";
}
