/*
 * Plays the circle obstacle's animation once, the first time the player comes near after each
 * enable. Enable and disable both clear the trigger and level the rotation, so a reused obstacle
 * starts fresh.
 */
using DG.Tweening;
using UnityEngine;

namespace Tunnel
{
    public class TunnelCircleObstacle : MonoBehaviour
    {
        public Animator anim;
        private bool isToShow;
        private bool isNear;
        public int animatorId;

        void Start()
        {
            // The hash is only ready once Start has run, which is before the first Update that can
            // play it.
            animatorId = Animator.StringToHash("CircleObstacle");
        }

        private void OnEnable()
        {
            isNear = false;
            transform.localRotation = Quaternion.Euler(PV.V_0_0_0);
        }

        private void OnDisable()
        {
            isNear = false;
            transform.localRotation = Quaternion.Euler(PV.V_0_0_0);
        }

        void Update()
        {
            // isNear latches, so the animation starts once per enable and not on every frame the
            // player stays close.
            if (TunnelPlayer.Instance.IsPlayerNear(transform.position) && !isNear)
            {
                isToShow = true;
                isNear = true;
            }
            if (isToShow)
            {
                isToShow = false;
                anim.Play(animatorId);
            }
        }
    }
}
