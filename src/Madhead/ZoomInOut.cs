/*
 * Animates a sprite object with DOTween. Collecting it sends a scaled copy flying to
 * ObjectManager's star UI, while the other calls shrink it away or pop it back in at a given local
 * position. The collider and renderer are toggled with each animation, so the object can only be
 * hit while shown.
 */
namespace Madhead
{
    using UnityEngine;
    using DG.Tweening; //for this first import DOTween

    public class ZoomInOut : MonoBehaviour
    {
        Vector3 currScale;
        // Start is called before the first frame update
        void Start()
        {
            currScale = gameObject.transform.localScale;
        }

        private void OnEnable()
        {
        }

        public void SetDisable()
        {
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            // The renderer and collider are turned off before cloning, so the copy starts with
            // both off and only its renderer is switched back on.
            GameObject copy = Instantiate(gameObject);
            copy.transform.position = gameObject.transform.position;
            copy.GetComponent<ZoomInOut>().enabled = false;
            copy.GetComponent<BoxCollider2D>().enabled = false;
            copy.GetComponent<SpriteRenderer>().enabled = true;
            copy.SetActive(true);
            // The original stays alive but off-screen; it is destroyed only in Bonus mode, once
            // the copy arrives.
            transform.position = new Vector3(-1000, -1000, 1);
            // The copy grows to double size in 0.1 s, then from 0.15 s shrinks to 0.01 over 0.3 s
            // while moving to the star, arriving at 0.55 s; the star pulses to 1.5 at 0.35 s and
            // returns to 1 by 0.55 s.
            copy.transform.DOScale(new Vector3(transform.localScale.x * 2, transform.localScale.y * 2, 1), 0.1f).SetEase(Ease.InOutSine);
            copy.transform.DOScale(new Vector3(0.01f, 0.01f, 1), 0.3f).SetDelay(0.15f);
            ObjectManager.Instance.starUI.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.1f).SetDelay(0.35f);
            ObjectManager.Instance.starUI.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f).SetDelay(0.45f);
            copy.transform.DOLocalMoveX(ObjectManager.Instance.starUI.transform.position.x, 0.4f, false)
                .SetDelay(0.15f).SetEase(Ease.InOutQuad).OnComplete(() =>
                {
                    if (ObjectManager.Instance.gameMode == GameMode.Bonus)
                        Destroy(gameObject);
                    Destroy(copy);
                });
            copy.transform.DOLocalMoveY(ObjectManager.Instance.starUI.transform.position.y, 0.4f, false)
                .SetDelay(0.15f).SetEase(Ease.OutCubic);
        }

        public void MakeSmall(Vector3 pos)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            transform.DOScale(new Vector3(0.01f, 0.01f, 1), 0.1f).SetEase(Ease.InOutSine).OnComplete(() =>
            {
                transform.localPosition = pos;
            });
        }

        public void Spawn(Vector3 pos, float scaleXY = 0.35f)
        {
            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<SpriteRenderer>().enabled = true;
            transform.localPosition = pos;
            transform.localScale = new Vector3(0, 0, 0);
            transform.DOScale(new Vector3(scaleXY, scaleXY, 1), 0.1f).SetDelay(0.1f);
        }

    }
}
