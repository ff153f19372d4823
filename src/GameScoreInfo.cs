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
        score.text = ScoreManager.Score.ToString();
    }
}
