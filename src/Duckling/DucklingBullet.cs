/*
 * Removes a bullet when its 2D trigger touches a tagged obstacle and ignores colliders without a
 * DucklingTagManager. A broken obstacle is hidden and may reveal a nearby object. The player's
 * shared break particle then restarts at the bullet's position, tinted with the obstacle's sprite
 * color. A plain obstacle only destroys the bullet.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;


namespace Duckling
{
    public class DucklingBullet : MonoBehaviour
    {
        private void OnTriggerEnter2D(Collider2D col)
        {
            var tagData = col.GetComponent<DucklingTagManager>();
            if (tagData == null)
                return;

            if (tagData.tagType == Tags.BrokenObstacle)
            {
                col.gameObject.SetActive(false);
                // An obstacle named "4" enables the first child of the parent's first child, and
                // one named "5" uses the parent's second child; other names reveal nothing.
                if (col.gameObject.name == "4")
                {
                    col.transform.parent.GetChild(0).GetChild(0).gameObject.SetActive(true);
                }
                else if (col.gameObject.name == "5")
                {
                    col.transform.parent.GetChild(1).GetChild(0).gameObject.SetActive(true);
                }

                // Turning the object off and on restarts the particle, so it plays again on every
                // hit.
                DucklingPlayerMovement.Instance.miniBrokeParticle.gameObject.SetActive(false);
                DucklingPlayerMovement.Instance.miniBrokeParticle.gameObject.SetActive(true);
                var mainModule = DucklingPlayerMovement.Instance.miniBrokeParticle.main;
                mainModule.startColor = col.GetComponent<SpriteRenderer>().color;

                DucklingPlayerMovement.Instance.miniBrokeParticle.transform.position = transform.position;

                Destroy(gameObject);
            }

            if (tagData.tagType == Tags.Obstacle)
            {
                Destroy(gameObject);
            }
        }
    }
}
