/*
 * Names ten challenge situations, with None at zero, covering first-time, daily, taken, failed,
 * succeeded and expired challenges.
 */
using UnityEngine;

public enum ChallengeType
{
    None,
    ChallangeFirstTime,
    TakeChallenge,
    ChallengeFailedFirstTime,
    ChallengeSuccessFirstTime,
    DailyChallenge,
    TakenChallengeExpired,
    TakenSingleChallengeExpiredSuccess,
    TakenSingleChallengeExpiredFailed,
    TakenChallengeExpiredAndFinishedAllChallengesPopup
}
