/*
 * Subscribes to score and ruby-score events while enabled and unsubscribes when disabled: each
 * score increase in TIME mode adds one second to the pin manager's remaining time, and each ruby
 * score outside the tutorial plays the star sound.
 */
using UnityEngine;

namespace Nail_It {
    public class NailItScoreHandler : MonoBehaviour {
        public static NailItScoreHandler Instance;

        void Awake() {
            Instance = this;
        }

        private void OnEnable() {
            GameEvents.OnScoreIncreased += ScoreIncreased;
            NailItManager.OnNailItRubyScoreIncreased += RubyScoreIncreased;
        }

        private void OnDisable() {
            GameEvents.OnScoreIncreased -= ScoreIncreased;
            NailItManager.OnNailItRubyScoreIncreased -= RubyScoreIncreased;
        }

        private void RubyScoreIncreased() {

            if (GlobalData.isInTutorial)
                return;

            SoundManager.PlaySound(NailItSoundClips.Instance.giveStar);
        }

        private void ScoreIncreased() {
            if (NailItGameModeManager.GetFinalMode() == FinalGameMode.TIME) {

                NailItPinManager.Instance.timeRemain += 1.0f;
            }
        }
    }
}
