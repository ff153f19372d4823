/*
 * Detects horizontal swipes from mouse button 0, which Unity by default also raises for single
 * touches, by storing the press position and comparing it with the release position.
 */
using UnityEngine;

public static class TouchInput
{
	public static bool IsSwipeRight()
	{
		if (Input.GetMouseButtonDown(0))
		{
			TouchInput.swipeDownPosition = Input.mousePosition;
		}
		// A release more than 30 pixels from the press counts, and only the sign of x decides, so
		// a mostly vertical drag such as (5, 100) still returns true.
		if (Input.GetMouseButtonUp(0) && Vector3.Distance(TouchInput.swipeDownPosition, Input.mousePosition) > TouchInput.minDistance)
		{
			return (Input.mousePosition - TouchInput.swipeDownPosition).x > 0f;
		}
		return false;
	}

	public static bool IsSwipeLeft()
	{
		// Both swipe methods share swipeDownPosition, so one of them must run on the frame of the
		// press, or the comparison uses an earlier press.
		if (Input.GetMouseButtonDown(0))
		{
			TouchInput.swipeDownPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0) && Vector3.Distance(TouchInput.swipeDownPosition, Input.mousePosition) > TouchInput.minDistance)
		{
			return (Input.mousePosition - TouchInput.swipeDownPosition).x < 0f;
		}
		return false;
	}

	public static bool Up()
	{
		return Input.GetMouseButtonUp(0);
	}

	private static Vector3 swipeDownPosition;

	private static float minDistance = 30f;
}
