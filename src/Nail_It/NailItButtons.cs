/*
 * Button handlers for the Nail It scene that set NailItManager's static bonus-round state, reload
 * the scene, toggle no-death mode, revive and pause.
 */
namespace Nail_It
{
    using UnityEngine;

    public class NailItButtons : MonoBehaviour
    {
        public void PlayBonusRound()
        {
            NailItManager.IsInBonusRound = true;
            // Takes a snapshot of GamePassed at the moment the bonus round is chosen.
            NailItManager.lastBonusRound = NailItManager.GamePassed;
        }
        public void Back()
        {
            Navigation.LoadScene(Scenes.NailIt, 0f);
        }
        public void EnableCheatMode(UnityEngine.UI.Toggle toggle)
        {
            NailItPinManager.Instance.doNotDie = toggle.isOn;
        }
        public void DoRevival()
        {
            NailItManager.Instance.DoPlay();
            NailItManager.Instance.PlayButtonPressed();
        }
        public void PlaySound()
        {
            if (SoundManager.Instance)
            {
                SoundManager.PlayButtonSound();
            }
        }
        public void PauseGame()
        {
            // SendMessage calls any DoPause method on the manager's GameObject by name.
            NailItManager.Instance.SendMessage("DoPause");
        }
    }
}
