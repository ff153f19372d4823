using UnityEngine;

/// <summary>
/// Challenge state. Nothing starts a challenge yet, so IsInChallenge stays false; when a challenge
/// ends, the challenge pop-up shows its result.
/// </summary>
public class ChallengerManager : MonoBehaviour
{
    public static ChallengerManager Instance;

    /// <summary>
    /// Read by ChallengePopup when it opens, to pick which of its pop-ups to show.
    /// </summary>
    public static ChallengeType challengeType;

    private bool isInChallenge;
    public bool IsInChallenge { get { return isInChallenge; } }

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Called by LevelManager when a level played in a challenge ends, after IsLevelComplete is set.
    /// </summary>
    public void ShowChallengeComplete()
    {
        isInChallenge = false;

        challengeType = LevelManager.IsLevelComplete ? ChallengeType.ChallengeSuccessFirstTime : ChallengeType.ChallengeFailedFirstTime;
        Notification.OpenPopUp(string.Empty, string.Empty, NotificationType.Challange);
    }
}
