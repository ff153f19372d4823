using UnityEngine;

namespace Stairway
{
    public class StairwayRuby : MonoBehaviour
    {
        public GameObject[] rubies;

        /// <summary>
        /// Hides every ruby first so a reused stair never shows a column left over from an earlier
        /// pass; nothing new appears outside gameplay or during the tutorial.
        /// </summary>
        public void ShowRuby(int index)
        {
            for (int i = 0; i < rubies.Length; i++)
            {
                rubies[i].SetActive(false);
            }
            if (GlobalData.isInGamePlay && !GlobalData.isInTutorial)
            {
                rubies[index].SetActive(true);
            }
        }

        /// <summary>
        /// Clears all ruby columns and deactivates the holder so a pooled stair comes back empty.
        /// </summary>
        void OnDisable()
        {
            for (int i = 0; i < rubies.Length; i++)
            {
                rubies[i].SetActive(false);
            }
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Placement values are offset by one from the array: None means no ruby, and the next
        /// value maps to rubies[0].
        /// </summary>
        public void ActiveInLevelMode(RUBY_PLACEMENT ruby_placement)
        {
            if (ruby_placement == RUBY_PLACEMENT.None)
            {
                return;
            }
            rubies[(int)ruby_placement - 1].SetActive(true);
        }
    }
}
