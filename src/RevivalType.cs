/*
 * Revival kinds: high score, time or expert, with None at zero.
 */
using UnityEngine;

public enum RevivalType
{
	None,
	HighScore,
	Time,
	Expert
}
