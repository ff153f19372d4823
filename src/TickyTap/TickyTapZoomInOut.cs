/*
 * Makes a sprite pop into view with an elastic scale-up whenever it is enabled, and gives two ways
 * to hide it. SetDisable leaves a copy that grows, shrinks and is destroyed while the original is
 * moved far away. MakeSmall shrinks the object in place and then moves it to a new spot. Spawn
 * places the object and pops it up again.
 */
using UnityEngine;
using DG.Tweening;
namespace TickyTap
{
    public class TickyTapZoomInOut:MonoBehaviour
    {
        [SerializeField] private float scaleOffset = 0.2f;

        void OnEnable()
        {
            // Each enable pops the object to full scale 1 at its current local position.
            Spawn(transform.localPosition, 1f);
        }

        public void SetDisable()
        {
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            
            // Instantiate copies the current state, so the clone also starts with its collider and
            // renderer off; they are set again below.
            GameObject clone = Instantiate(gameObject);
            // The clone's OnEnable has started its own pop to full size, which would outlast the
            // shrink below and leave the copy showing.
            clone.transform.DOKill();
            clone.transform.position = gameObject.transform.position;
            clone.GetComponent<TickyTapZoomInOut>().enabled = false;
            clone.GetComponent<BoxCollider2D>().enabled = false;
            clone.GetComponent<SpriteRenderer>().enabled = true;
            clone.SetActive(true);
            // Moves the original far out of view while the clone plays the effect.
            transform.position = new Vector3(-1000, -1000, 1f);
            
            // Both tweens act on the clone's scale. The 0.1 s grow to double size is over before
            // the shrink starts at 0.15 s, and the clone is destroyed once the shrink ends.
            clone.transform.DOScale(new Vector3(transform.localScale.x*2f, transform.localScale.y*2f, 1f), 0.1f)
                .SetEase(Ease.InOutSine);
            clone.transform.DOScale(new Vector3(0.01f, 0.01f, 1f), 0.3f).SetDelay(0.15f).OnComplete(() =>
            {
                Destroy(clone);
            });
        }

        public void MakeSmall(Vector3 pos)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            // The object moves to pos only after the 0.1 s shrink ends, so it vanishes where it
            // stood and waits at pos at scale 0.01.
            transform.DOScale(new Vector3(0.01f, 0.01f, 1f), 0.1f).SetEase(Ease.InOutSine).OnComplete(() =>
            {
                transform.localPosition = pos;
            });
        }

        public void Spawn(Vector3 pos, float scaleXY = 0.5f)
        {
            transform.localPosition = pos;
            // The z scale also starts at 0 and grows to 1. The pop starts after 0.1 s, lasts 0.4
            // s, and the elastic ease overshoots before it settles.
            transform.localScale = new Vector3(0f, 0f, 0f);
            transform.DOScale(new Vector3(scaleXY, scaleXY, 1f), 0.4f).SetDelay(0.1f).SetEase(Ease.OutElastic);
        }
    }
}
