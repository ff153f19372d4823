using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HUD score: shows ScoreManager.Score when a run starts and whenever the score goes up.
/// </summary>
public class GameScoreInfo : MonoBehaviour
{
    /// <summary>
    /// Child 0 of the prefab; some games write to it through GetChild(0).
    /// </summary>
    public Text score;

    /// <summary>
    /// Set by a game that shows its own count here (a level countdown) in place of the score.
    /// </summary>
    [HideInInspector]
    public bool isToDisableScoreAutoUpdate;

    void OnEnable()
    {
        GameEvents.OnGamePlay += ShowScore;
        GameEvents.OnScoreIncreased += ShowScore;

        ShowScore();
    }

    void OnDisable()
    {
        GameEvents.OnGamePlay -= ShowScore;
        GameEvents.OnScoreIncreased -= ShowScore;
    }

    private void ShowScore()
    {
        if (isToDisableScoreAutoUpdate)
            return;

        score.text = ScoreManager.Score.ToString();
    }
}
