/*
 * Moves a spike back and forth between two points with a looping DOTween tween and reports
 * contacts with the two circles to CircleManager. StarMoving creates the tween, while enabling and
 * disabling only restart or pause it.
 */
using UnityEngine;
using DG.Tweening;

namespace Dotzy
{
    public class MovingSpike : MonoBehaviour
    {

        public GameObject spike;
        public Transform pos1;
        public Transform pos2;
        /// <summary>
        /// Larger values mean slower motion, because each leg lasts distance times speed. For
        /// example, a distance of 4 gives 2 seconds.
        /// </summary>
        public float speed = 0.5f;

        void OnTriggerEnter2D(Collider2D col)
        {
            // Only colliders with exactly these names count as hits.
            if ((col.name == "circle-1" || col.name == "circle-2"))
            {
                
                    CircleManager.Instance.RotatingCircleHit(col.gameObject);
            }
        }

        void OnDisable()
        {
            spike.transform.DOPause();
        }
        void OnEnable()
        {
            // Before StarMoving has run, the spike has no tween, so the spike stays still.
            spike.transform.DORestart();
        }


        public void StarMoving()
        {
            spike.GetComponent<SpriteRenderer>().color = StoreSprites.Instance.sawColor[StoreSprites.Instance.spikeIndex];
            // Start from pos1 so each call begins the same path, with the earlier patrol dropped.
            spike.transform.DOKill();
            spike.transform.localPosition = pos1.localPosition;
            spike.transform.DOLocalMove(pos2.localPosition, Vector3.Distance(pos1.localPosition, pos2.localPosition) * speed).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        }

    }
}
