/*
 * Ends a Nail It run when pins reach this trigger. OnTriggerEnter starts the GO coroutine for
 * qualifying layer-15 colliders. GO stops pin production, plays a failure sound for the mode and
 * shakes the camera. After one second it either reverses the hammer when a life is available or
 * reports level over or game over. Both trigger handlers return early once canProduce is false, so
 * a later hit does not start GO again until production is re-enabled.
 */
namespace Nail_It
{
    using DG.Tweening;
    using System.Collections;
    using UnityEngine;

    public class NailItEnd : MonoBehaviour
    {
        public GameObject cameraOb;

        IEnumerator GO()
        {
            // Restores normal time first, because WaitForSeconds below uses scaled time and would
            // stall if timeScale were 0.
            Time.timeScale = 1;
            NailItPinManager.Instance.canProduce = false;
            NailItHammer.Instance.gameObject.transform.parent.DOPause();
            if (NailItGameModeManager.GetGameMode() == GameModeNailIt.CHARACTER)
            {
                SoundManager.PlaySound(NailItSoundClips.Instance.charFail);
            }
            else if (NailItGameModeManager.GetGameMode() == GameModeNailIt.BOTTLE)
            {
                SoundManager.PlaySound(NailItSoundClips.Instance.glassBreak);
            }
            else if (NailItGameModeManager.GetGameMode() == GameModeNailIt.BULB)
            {
                SoundManager.PlaySound(NailItSoundClips.Instance.glassBreak);
            }
            if (NailItGameModeManager.GetFinalMode() == FinalGameMode.VANISH)
            {
                NailItPinManager.Instance.SetAllFixed();
            }
            cameraOb.transform.DOShakePosition(0.2f, 0.2f);
            NailItPinManager.Instance.isToMove = false;
            yield return new WaitForSeconds(1f);
            // With a life available the hammer reverses, and neither level over nor game over is
            // reported.
            if (NailItPinManager.Instance.lifeFound)
            {
                StartCoroutine(NailItHammer.Instance.Reverse(2.5f, 0.5f));
                yield break;
            }
            else
            {
                if (LevelManager.IsInLevel)
                {
                    if (!LevelManager.IsLevelComplete)
                        LevelManager.LevelOver(false, 0f);
                }
                else
                    NailItManager.GameOverEvent();
            }

            yield return null;
        }

        void OnTriggerEnter(Collider col)
        {
            if (!NailItPinManager.Instance.canProduce)
                return;

            if (col.gameObject.layer == 15)
            {
                // Modes other than TIME and COLOR end on any layer-15 pin. COLOR ends only for a
                // pin whose name matches colorPin's ToString, and TIME never ends here.
                if (NailItGameModeManager.GetFinalMode() != FinalGameMode.TIME && NailItGameModeManager.GetFinalMode() != FinalGameMode.COLOR)
                {
                    col.gameObject.SetActive(false);
                    StartCoroutine(GO());
                }
                if (NailItGameModeManager.GetFinalMode() == FinalGameMode.COLOR && col.gameObject.name == NailItPinManager.Instance.colorPin.ToString())
                {
                    col.gameObject.SetActive(false);
                    StartCoroutine(GO());
                }
            }
            if (col.gameObject.layer == 22)
            {
                col.gameObject.SetActive(false);
                if (col.gameObject.layer == 21)
                {
                    NailItPinManager.Instance.noLife = false;
                }

            }
        }
        void OnTriggerExit(Collider col)
        {
            if (!NailItPinManager.Instance.canProduce)
                return;

            // Objects on these four layers are deactivated as they leave; one on layer 21 also
            // clears noLife.
            if (col.gameObject.layer == 16 || col.gameObject.layer == 17 || col.gameObject.layer == 21 || col.gameObject.layer == 19)
            {
                col.gameObject.SetActive(false);
                if (col.gameObject.layer == 21)
                {
                    NailItPinManager.Instance.noLife = false;
                }
            }
        }
	}
}
