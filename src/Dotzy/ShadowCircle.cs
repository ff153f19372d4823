using DG.Tweening;
using UnityEngine;

namespace Dotzy
{
    /// <summary>
    /// One target: child(0) holds a shadow for each ball. circle1 and circle2 show the ball skin
    /// in full while that ball overlaps its shadow (got1, got2) and faintly otherwise.
    /// </summary>
    public class ShadowCircle : MonoBehaviour
    {
        public GameObject circle1;
        public GameObject circle2;
        [HideInInspector]
        public bool got1, got2;
        [HideInInspector]
        public bool collide1, collide2;
        [HideInInspector]
        public float delay;

        static readonly Color faint = new Color(1, 1, 1, 0.3f);

        void Start()
        {
            ResetColor();
            // The target grows in after its delay.
            Transform target = transform.GetChild(0);
            Vector3 scale = target.localScale;
            target.localScale = Vector3.zero;
            target.DOScale(scale, 0.3f).SetDelay(delay).SetEase(Ease.OutBack);
        }

        void Update()
        {
            if (got1)
            {
                circle1.GetComponent<SpriteRenderer>().color = Color.white;
            }
            if (got2)
            {
                circle2.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }

        public void ResetColor()
        {
            circle1.GetComponent<SpriteRenderer>().color = faint;
            circle2.GetComponent<SpriteRenderer>().color = faint;
        }

        /// <summary>
        /// Clears the overlap so the target cannot be collected twice, then shrinks it away.
        /// </summary>
        public void DeadAnimation()
        {
            got1 = false;
            got2 = false;
            transform.GetChild(0).DOScale(Vector3.zero, 0.25f).SetEase(Ease.InCubic).OnComplete(() => { gameObject.SetActive(false); });
        }
    }
}
