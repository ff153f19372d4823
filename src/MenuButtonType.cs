/*
 * Menu button kinds: achievement, leaderboard, language, like and rate.
 */
using UnityEngine;

public enum MenuButtonType
{
	Achievement,
	Leaderboard,
	Language,
	Like,
	Rate
}
