/*
 * Raises a pillar obstacle once, the first time the player comes near after each enable, and plays
 * its sound. On enable the animator is switched off and the pillar is put back at a fixed local
 * position, so it starts from rest.
 */
using UnityEngine;

namespace Tunnel
{
    public class TunnelPillerObstacle : MonoBehaviour
    {
        public Animator anim;
        private bool isToShow;
        private bool isNear;
        public int animatorId;

        void Start()
        {
            animatorId = Animator.StringToHash("PillerObstacle");
        }

        private void OnEnable()
        {
            // With the animator off, the pillar stays at its reset pose until the player gets
            // close.
            anim.enabled = false;
            isNear = false;
            transform.localPosition = new Vector3(1.9f, 4.45f, 0f);
        }

        void Update()
        {
            if (TunnelPlayer.Instance.IsPlayerNear(transform.position) && !isNear)
            {
                isToShow = true;
                isNear = true;
            }
            if (isToShow)
            {
                // The animator must be on again before Play can run the clip.
                anim.enabled = true;
                isToShow = false;
                anim.Play(animatorId);
                SoundManager.PlaySound(TunnelSoundClips.Instance.pillerObstacle);
            }
        }
    }
}
