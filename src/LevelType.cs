/*
 * Difficulty levels Easy, Medium and Hard, with None at zero.
 */
using UnityEngine;

public enum LevelType
{
	None,
	Easy,
	Medium,
	Hard,
}
