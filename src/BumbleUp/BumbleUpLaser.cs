using UnityEngine;
using DG.Tweening;

namespace BumbleUp
{
    /// <summary>
    /// This class is to controll the behavior of lasser obstacle animation
    /// </summary>
    public class BumbleUpLaser : MonoBehaviour
    {
        /// <summary>
        /// Fade Mesh renderer
        /// </summary>
        public MeshRenderer laserMeshRenderer;

        /// <summary>
        /// The collider to activate blacked obstacle collider
        /// </summary>
        public BoxCollider laserCollider;

        /// <summary>
        /// Is collider enabled
        /// </summary>
        private bool isColliderEnabled;

        /// <summary>
        /// Percentage of tween
        /// </summary>
        private float percentage;

        /// <summary>
        /// Fade in animation
        /// </summary>
        Tween laserFadeIn;

        /// <summary>
        /// Fade inner loop animation
        /// </summary>
        private Sequence laserSequence;

        /// <summary>
        /// This method is called when the current instance is enabled
        /// </summary>
        void OnEnable()
        {
            // The collider stays off until the fade-in is halfway, so the laser cannot hit before
            // it is visible.
            isColliderEnabled = false;
            laserCollider.enabled = false;
            // Reading .material gives this renderer its own material copy, so fading does not
            // affect other lasers.
            laserMeshRenderer.material.DOFade(0, 0.01f);
            // Each enable starts the cycle, which then reschedules itself.
            ShowLaser();
        }

        /// <summary>
        /// This method is called when the current instance is disabled
        /// </summary>
        void OnDisable()
        {
           
                // Killing without completing skips the OnComplete callbacks, so the sequence
                // cannot reschedule ShowLaser. CancelInvoke drops a pending restart.
                laserFadeIn.Kill(false);
                laserSequence.Kill(false);
                CancelInvoke();
       
        }

        /// <summary>
        /// This method is called in every frame , Helps to controll the collider
        /// </summary>
        void Update()
        {

            // The collider turns on 0.1 s into the 0.2 s fade-in. The sequence's completion turns
            // it off again.
            percentage = laserFadeIn.ElapsedDirectionalPercentage();
            if (percentage > 0.5f && !isColliderEnabled)
            {
                isColliderEnabled = true;
                laserCollider.enabled = true;
            }

        }

        /// <summary>
        /// This method is called in every frame after all update methd called
        /// </summary>
        void LateUpdate()
        {
            if (GlobalData.isInGameOver && BubmleUpSoundClips.Instance.laser.isPlaying)
            {
                BubmleUpSoundClips.Instance.laser.Stop();
            }
        }

        /// <summary>
        /// This method helps to create the laser animation
        /// </summary>
        void ShowLaser()
        {
            SoundManager.Instance.PlaySound(BubmleUpSoundClips.Instance.laser);
            // One cycle: 0.2 s fade-in, 0.75 s hold, 0.45 s flicker, then 1 s off, about 2.4 s in
            // all. The collider is live for about 1.3 s of it.
            laserFadeIn = laserMeshRenderer.material.DOFade(1, 0.2f).SetEase(Ease.OutCubic);

            laserFadeIn.OnComplete(() =>
            {

                laserSequence = DOTween.Sequence();
                laserSequence.SetDelay(0.75f);
                laserSequence.Append(laserMeshRenderer.material.DOFade(0.5f, 0.1f).SetEase(Ease.Linear));
                laserSequence.Append(laserMeshRenderer.material.DOFade(1, 0.1f).SetEase(Ease.Linear));
                laserSequence.Append(laserMeshRenderer.material.DOFade(0.5f, 0.1f).SetEase(Ease.Linear));
                laserSequence.Append(laserMeshRenderer.material.DOFade(0.9f, 0.1f).SetEase(Ease.Linear));
                laserSequence.Append(laserMeshRenderer.material.DOFade(0, 0.05f).SetEase(Ease.Linear));
                laserSequence.OnComplete(() =>
                {
                    isColliderEnabled = false;
                    laserCollider.enabled = false;
                    BubmleUpSoundClips.Instance.laser.Stop();
                    // Invoked by name, so renaming ShowLaser silently breaks the loop.
                    Invoke("ShowLaser", 1);
                });

            });

        }

    }
}
