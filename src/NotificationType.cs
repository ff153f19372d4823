/*
 * Notification kinds, from success and error through revival, news, gift and challenge.
 */
using UnityEngine;

public enum NotificationType
{
	None,
	Success,
	Error,
	Rate,
	RevivalOffer,
	RevivalCancel,
	Pause,
	Exit,
	Currency,
	News,
	Gift,
	LevelLock,
	Challange,
    CrossPromotion
}
