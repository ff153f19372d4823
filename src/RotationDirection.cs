/*
 * Six rotation directions: up, down, forward, back, right and left.
 */
using UnityEngine;

public enum RotationDirection
{
	UP,
	DOWN,
	FORWARD,
	BACK,
	RIGHT,
	LEFT
}
