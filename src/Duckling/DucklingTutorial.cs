/*
 * Plays a short tap-and-swipe hint: a hand slides to local Y zero, the touch image is set to full
 * colour, and a ring sweeps right, left and back to the centre on delays scaled by ratio. A dummy
 * timer then hides the hint unless GlobalData says the tutorial is still running.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Duckling
{
    public class DucklingTutorial : MonoBehaviour
    {

        public static DucklingTutorial Instance;
        public GameObject hand;
        public GameObject ring;
        public Image touch;

        // Use this for initialization
        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            hand.transform.DOLocalMoveY(0, .4f).SetEase(Ease.InOutSine).OnComplete(() =>
            {
                touch.color = PV.COLOR_1_1_1_1;
            });
            touch.color = PV.COLOR_1_1_1_1;
            float ratio = 0.3f;
            float offsetX = 100;

            if (!GlobalData.isInTutorial)
            {
                offsetX = 100;
                ratio = 0.3f;
                // Tweens a throwaway value for 4.5 × 0.3 = 1.35 s only to get a completion
                // callback; the tutorial flag is read again at that moment, not now.
                DOTween.To(x => { }, 1, 2, 4.5f * ratio).OnComplete(() =>
                {
                    if (gameObject != null && !GlobalData.isInTutorial)
                        gameObject.SetActive(false);
                });
            }
            else
            {
                DOTween.To(x => { }, 1, 2, 4.5f * ratio).OnComplete(() =>
                {
                    if (gameObject != null && !GlobalData.isInTutorial)
                        gameObject.SetActive(false);
                });
            }

            // With ratio 0.3 and offsetX 100, the ring moves to x 90 from 0.21 to 0.45 s, to −90
            // from 0.45 to 0.93 s, and back to 0 from 0.93 to 1.41 s.
            ring.transform.DOLocalMoveX(190 - offsetX, 0.8f * ratio).SetDelay(0.7f * ratio).SetEase(Ease.InOutSine);
            ring.transform.DOLocalMoveX(-190 + offsetX, 1.6f * ratio).SetEase(Ease.InOutSine).SetDelay(1.5f * ratio);
            ring.transform.DOLocalMoveX(0, 1.6f * ratio).SetEase(Ease.InOutSine).SetDelay(3.1f * ratio);
        }
    }
}
