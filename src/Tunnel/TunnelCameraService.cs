/*
 * Keeps the camera rig on the player's position and rotation every frame and eases the inner
 * camera toward one of two local offsets. MoveDown switches to the lower offset at once.
 * ResetPosition must be called repeatedly, and it switches back only after about
 * resetPositionDuration seconds of calls. The class also fades a white flash over a red panel and
 * shakes the camera sideways by chaining tweens.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Tunnel
{
    public class TunnelCameraService : MonoBehaviour
    {
        /// <summary>
        /// Only the first service to wake claims this. Later ones leave it as it is but still run
        /// their own LateUpdate.
        /// </summary>
        public static TunnelCameraService Instance;

        public Camera mainCamera;
        public Transform camTransform;
        public Transform mainCamTransform;
        public Vector3 initialPosition;
        public Vector3 moveDownPosition;
        public float changePositionDuration = 0.5f;
        public float resetPositionDuration = 0.5f;
        public Vector3 currentPosition;
        public Image flashPanel;
        public Image redFlashPanel;
        
        public float deltaTime;
        public float shakeDuration = 0.2f;

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }

            camTransform = transform;
            // Easing starts toward initialPosition.
            currentPosition = initialPosition;
        }

        private void LateUpdate()
        {
            // The follow also reads TunnelPlayer.Instance, so that must be set whenever
            // TunnelGamePlay.Instance is.
            if (!GlobalData.isInGameOver && TunnelGamePlay.Instance != null)
            {
                camTransform.position = TunnelPlayer.Instance.transform.position;
                camTransform.rotation = TunnelPlayer.Instance.transform.rotation;
                // The factor is a share of the remaining gap, not a fixed step. At 60 fps with 0.5
                // s, each frame closes about 3.3 % of it, so the camera nears the target smoothly
                // but never lands on it exactly.
                mainCamTransform.localPosition = Vector3.Lerp(mainCamTransform.localPosition, currentPosition, Time.deltaTime / changePositionDuration);
            }
        }

        public void MoveDown()
        {
            // Zeroing the counter makes a later ResetPosition wait a full resetPositionDuration
            // before it switches back.
            deltaTime = 0;
            currentPosition = moveDownPosition;
        }

        public void ResetPosition()
        {
            // Each call adds Time.deltaTime / resetPositionDuration. At 60 fps with 0.5 s that is
            // about 0.033 per call, so roughly 30 calls reach 1 and the next call restores
            // initialPosition.
            if (deltaTime < 1)
            {
                deltaTime += Time.deltaTime / resetPositionDuration;
            }
            else
            {
                deltaTime = 0;
                currentPosition = initialPosition;
            }
        }

        public void ShowShakeEffect()
        {
            flashPanel.gameObject.SetActive(true);
            redFlashPanel.gameObject.SetActive(true);
            // Only the white panel fades, from full each time; the red panel stays fully visible
            // until HideEffect.
            Color flash = flashPanel.color;
            flash.a = 1f;
            flashPanel.color = flash;
            // The fade always starts from full alpha, because alpha was just set to 1.
            flashPanel.DOFade(0.0f, 0.8f);
        }

        public void HideEffect()
        {
            // Hiding does not touch the white panel's alpha; ShowShakeEffect sets it back to 1 the
            // next time.
            flashPanel.gameObject.SetActive(false);
            redFlashPanel.gameObject.SetActive(false);
        }
        
        public void Shake()
        {
            // The shake chains five legs of shakeDuration each: x to 0.3, -0.3, 0.3, -0.3, then 0.
            // With 0.2 s that takes 1 s. Each leg reads y and z when it starts, so it keeps
            // whatever vertical offset the follow easing has reached.
            mainCamTransform
                .DOLocalMove(new Vector3(0.3f, mainCamTransform.localPosition.y, mainCamTransform.localPosition.z),
                    shakeDuration).SetEase(Ease.Linear).OnComplete(() =>
                {
                    mainCamTransform
                        .DOLocalMove(new Vector3(-0.3f, mainCamTransform.localPosition.y,
                                mainCamTransform.localPosition.z), shakeDuration).SetEase(Ease.Linear).OnComplete(() =>
                        {
                            mainCamTransform.DOLocalMove(new Vector3(0.3f, mainCamTransform.localPosition.y,
                                    mainCamTransform.localPosition.z), shakeDuration).SetEase(Ease.Linear).OnComplete(() =>
                                {
                                    mainCamTransform.DOLocalMove(new Vector3(-0.3f, mainCamTransform.localPosition.y,
                                            mainCamTransform.localPosition.z), shakeDuration).SetEase(Ease.Linear).OnComplete(() =>
                                        {
                                            mainCamTransform.DOLocalMove(new Vector3(0, mainCamTransform.localPosition.y,
                                                    mainCamTransform.localPosition.z), shakeDuration).SetEase(Ease.Linear);
                                        }
                                    ); 
                                }
                            );
                        }
                        );
                }
                );
        }
    }
}
