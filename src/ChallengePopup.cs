/*
 * Picks which challenge message to show each time this popup object is enabled. It reads the
 * shared ChallengerManager.challengeType, hides all nine child popups, then activates only the one
 * that matches that value. Because the choice is made in OnEnable, the caller must set
 * ChallengerManager.challengeType before activating the popup. Re-enabling the object is also what
 * refreshes the choice.
 */
using UnityEngine;

public class ChallengePopup : MonoBehaviour
{
    [Header("PopupSets")]
    public GameObject challengeFirstTimePopup;

    public GameObject dailyChallengePopup;

    public GameObject takenChallengeExpiredPopup;
    public GameObject takenSingleChallengeExpiredFailedPopup;
    public GameObject takenSingleChallengeExpiredSuccessPopup;

    public GameObject challangeSuccessFirstTimePopup;
    public GameObject challangeFailedFirstTimePopup;
    public GameObject takeChallangePopup;
    public GameObject takenChallengeExpiredAndFinishedAllChallengesPopup;

    /// <summary>
    /// This is a copy of the shared value taken at enable time. Later changes to
    /// ChallengerManager.challengeType change nothing on screen until the next enable.
    /// </summary>
    ChallengeType challengeType;

    void OnEnable()
    {
        challengeType = ChallengerManager.challengeType;

        // Every child is hidden first, so a popup left active by an earlier enable never stays
        // visible beside the new one.
        challengeFirstTimePopup.SetActive(false);
        dailyChallengePopup.SetActive(false);
        takenChallengeExpiredPopup.SetActive(false);
        takenSingleChallengeExpiredFailedPopup.SetActive(false);
        takenSingleChallengeExpiredSuccessPopup.SetActive(false);
        challangeSuccessFirstTimePopup.SetActive(false);
        challangeFailedFirstTimePopup.SetActive(false);
        takeChallangePopup.SetActive(false);
        takenChallengeExpiredAndFinishedAllChallengesPopup.SetActive(false);

        switch (challengeType)
        {
            // None, and any value not listed below, leave every child hidden, so the container
            // shows no message at all.
            case ChallengeType.None:
                break;
            case ChallengeType.ChallangeFirstTime:
                challengeFirstTimePopup.SetActive(true);
                break;
            case ChallengeType.TakeChallenge:
                takeChallangePopup.SetActive(true);
                break;
            case ChallengeType.ChallengeFailedFirstTime:
                challangeFailedFirstTimePopup.SetActive(true);
                break;
            case ChallengeType.ChallengeSuccessFirstTime:
                challangeSuccessFirstTimePopup.SetActive(true);
                break;
            case ChallengeType.DailyChallenge:
                dailyChallengePopup.SetActive(true);
                break;
            case ChallengeType.TakenChallengeExpired:
                takenChallengeExpiredPopup.SetActive(true);
                break;
            case ChallengeType.TakenSingleChallengeExpiredSuccess:
                takenSingleChallengeExpiredSuccessPopup.SetActive(true);
                break;
            case ChallengeType.TakenSingleChallengeExpiredFailed:
                takenSingleChallengeExpiredFailedPopup.SetActive(true);
                break;
            case ChallengeType.TakenChallengeExpiredAndFinishedAllChallengesPopup:
                takenChallengeExpiredAndFinishedAllChallengesPopup.SetActive(true);
                break;
            default:
                break;
        }
    }
}
