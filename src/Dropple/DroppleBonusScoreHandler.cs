/*
 * Each call takes the first idle entry of bonusScores, moves it up by risePosition while fading it
 * out over showDuration, and frees it at the end; when every entry is busy, nothing shows.
 */
using DG.Tweening;
using UnityEngine;

namespace Dropple
{
    /// <summary>
    /// Shows a bonus popup for a well timed stop, taken from a pool that is never grown.
    /// </summary>
    public class DroppleBonusScoreHandler : MonoBehaviour
    {
        public static DroppleBonusScoreHandler Instance;

        public DroppleBonusScorePoolObject[] bonusScores;
        public Vector2 startPosition;
        public Vector2 risePosition = new Vector2(0f, 150f);
        public float showDuration = 0.6f;

        void Awake()
        {
            Instance = this;
        }

        public void ShowBonusEffect()
        {
            for (int i = 0; i < bonusScores.Length; i++)
            {
                DroppleBonusScorePoolObject bonus = bonusScores[i];
                // The entry's own flag, not its GameObject, marks it as busy.
                if (!bonus.IsActive())
                {
                    bonus.SetActive(true);
                    bonus.gameObject.SetActive(true);
                    // With the default risePosition, an entry starting at (0, 0) ends at (0, 150).
                    bonus.rect.anchoredPosition = startPosition;
                    // Alpha goes back to 1 because the last use of this entry faded it to 0.
                    bonus.image.color = new Color(bonus.image.color.r, bonus.image.color.g, bonus.image.color.b, 1f);
                    bonus.rect.DOAnchorPos(startPosition + risePosition, showDuration);
                    // Once the fade ends, the entry is hidden and marked idle again, so a later
                    // call can reuse it.
                    bonus.image.DOFade(0f, showDuration).OnComplete(() =>
                    {
                        bonus.gameObject.SetActive(false);
                        bonus.SetActive(false);
                    });
                    return;
                }
            }
        }
    }
}
