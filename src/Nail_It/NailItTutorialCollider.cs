/*
 * Trigger handler for tutorial pausing and hand hints. Objects on layers 15, 17, 19 or 21 set the
 * static gotHit flag, but in COLOR mode only when the object's name matches the required color
 * pin; a COLOR miss in the tutorial slows time to 0.2 and hides the hand, while a tutorial hit
 * stops the pins, freezes platforms in SHUFFLE mode and shows the hand. Layer 16 entering in the
 * tutorial also slows time, and leaving on layer 15 or 16 restores normal speed.
 */
using UnityEngine;

namespace Nail_It {
    public class NailItTutorialCollider : MonoBehaviour {
        /// <summary>
        /// Static and not cleared here, so once set it reads true from every instance until other
        /// code resets it.
        /// </summary>
        public static bool gotHit;
        public GameObject justCollided;
        void OnTriggerEnter(Collider col) {
            if (col.gameObject.layer == 15 ||
                col.gameObject.layer == 17 ||
                col.gameObject.layer == 19 ||
                col.gameObject.layer == 21) {
                if (NailItGameModeManager.GetFinalMode() != FinalGameMode.COLOR) {
                    gotHit = true;
                }
                else if (NailItGameModeManager.GetFinalMode() == FinalGameMode.COLOR &&
                    col.gameObject.name == NailItPinManager.Instance.colorPin.ToString()) {
                    gotHit = true;
                }
                if (NailItGameModeManager.GetFinalMode() == FinalGameMode.COLOR && !gotHit && GlobalData.isInTutorial) {
                    Time.timeScale = 0.2f;
                    InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(false);
                }
                if (gotHit && GlobalData.isInTutorial) {
                    NailItPinManager.Instance.moveSpeed = 0.0f;
                    if (NailItGameModeManager.IsFinalMode(FinalGameMode.SHUFFLE))
                    {
                        NailItPlatformManager.Instance.canMove = false;
                    }
                    InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(true);
                }
                if (NailItGameModeManager.GetFinalMode() == FinalGameMode.VANISH &&
                    col.gameObject.layer == 15) {
                    // Keeps the last layer-15 object hit in VANISH mode.
                    justCollided = col.gameObject;
                }
            }
            else if (col.gameObject.layer == 16 && GlobalData.isInTutorial) {
                Time.timeScale = 0.2f;
                InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(false);
            }
        }
        void OnTriggerExit(Collider col) {
            if (col.gameObject.layer == 16 ||
                col.gameObject.layer == 15) {
                if (GlobalData.isInTutorial) {
                    Time.timeScale = 1;
                }
            }
        }
    }
}
