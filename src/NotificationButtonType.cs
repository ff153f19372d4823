/*
 * Notification button kinds, from Positive and Negetive to Home, Sound and Music.
 */
using UnityEngine;

public enum NotificationButtonType
{
	None,
	Positive,
	Negetive,
	Home,
	Sound,
	Music
}
