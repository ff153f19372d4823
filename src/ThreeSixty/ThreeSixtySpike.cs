/*
 * Makes a spike that recolors on theme change. When the ball touches the spike while its sprite is
 * raised, the spike either ends the game with an explosion or, if the ball's shield is ready,
 * spends the shield instead. ThreeSixtySpikeManager raises and lowers the sprite scale that
 * decides whether a touch counts.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;

namespace ThreeSixty
{
    public class ThreeSixtySpike : MonoBehaviour
    {
        public GameObject spikeSprite;
        public SpriteRenderer spikeSpriteRenderer;
        /// <summary>
        /// Starts as an empty delegate so ExplodeEffect can invoke it when nothing is subscribed.
        /// </summary>
        public static Action OnGameOver = delegate { };

        void OnEnable()
        {
            ThreeSixtyTheme.OnThemeChange += this.ChangeColor;
        }

        void OnDisable()
        {
            ThreeSixtyTheme.OnThemeChange -= this.ChangeColor;
        }

        /// <summary>
        /// Unity's editor Reset fills both references from the first child, so that child must
        /// carry a SpriteRenderer.
        /// </summary>
        void Reset()
        {
            this.spikeSprite = transform.GetChild(0).gameObject;
            this.spikeSpriteRenderer = transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        }

        public void ChangeColor()
        {
            // currentTheme indexes themes, so it must stay within the array's bounds.
            Color color = ThreeSixtyTheme.instance.themes[ThreeSixtyTheme.currentTheme].spikeColor;
            this.spikeSpriteRenderer.DOColor(color, .5f).SetEase(Ease.Linear);
        }

        void OnTriggerEnter2D(Collider2D coll)
        {
            // A y scale of 0.1 or less counts as a lowered spike and lets the ball pass; the
            // manager tweens the scale between 0 and spikeShowSizeY.
            if (this.spikeSprite.transform.localScale.y > 0.1f && coll.gameObject.layer == ThreeSixtyLayers.BALL)
            {
                if (!ThreeSixtyBall.instance.isInShieldMode)
                {
                    coll.gameObject.SetActive(false);

                    StartCoroutine(ExplodeEffect(coll.transform));

                    if (!GlobalData.isInGameOver)
                    {
                        SoundManager.PlaySound(ThreeSixtyClips.instance.ballBurst);
                        if (!GlobalData.isInGameOver)
                        {
                            //Calling GameOver Function from manager
                            ThreeSixtyManager.Instance.GameOver();
                        }
                    }
                }
                else if (ThreeSixtyBall.instance.isShieldReady)
                {
                    // A ball in shield mode whose shield is not ready passes with no effect; a
                    // ready shield is spent here and the spike stays up.
                    StartCoroutine(ShieldExplossion(coll.transform));
                    ThreeSixtyBall.instance.OnDestroyShieldMode();
                    SoundManager.PlaySound(ThreeSixtyClips.instance.shieldHit);
                    Camera.main.transform.DOShakePosition(.14f, 1, 10, 90, false, true);
                }
            }
        }

        IEnumerator ExplodeEffect(Transform tr)
        {
            // OnGameOver fires before the particle appears, while the manager's GameOver runs only
            // after the wait and only if GlobalData.isInGameOver is still false.
            OnGameOver();
            var explosionParticle = Instantiate(ThreeSixtyReferences.instance.explossionParticle, tr.position, tr.rotation);
            explosionParticle.GetComponent<ParticleSystem>().startColor = new Color(46f / 255f, 45f / 255f, 59f / 255f);
            yield return PV.W_1;

            ThreeSixtyReferences.instance.ball.GetComponent<Rigidbody2D>().isKinematic = true;

            if (!GlobalData.isInGameOver)
            {
                //Calling GameOver Function from Manager
                ThreeSixtyManager.Instance.GameOver();
            }

            Destroy(explosionParticle);
        }

        /// <summary>
        /// Same explosion as ExplodeEffect, but without raising OnGameOver or calling GameOver.
        /// </summary>
        IEnumerator ExplodeEffectWithoutGO(Transform tr)
        {
            var explosionParticle = Instantiate(ThreeSixtyReferences.instance.explossionParticle, tr.position, tr.rotation);
            explosionParticle.GetComponent<ParticleSystem>().startColor = new Color(46f / 255f, 45f / 255f, 59f / 255f);
            yield return PV.W_1;

            ThreeSixtyReferences.instance.ball.GetComponent<Rigidbody2D>().isKinematic = true;
            Destroy(explosionParticle);
        }

        IEnumerator ShieldExplossion(Transform tr)
        {
            var shieldExplosion = Instantiate(ThreeSixtyReferences.instance.shieldExplore, tr.position, tr.rotation);
            // The shield effect object is removed after 10 seconds.
            yield return new WaitForSeconds(10);
            Destroy(shieldExplosion);
        }
    }
}
