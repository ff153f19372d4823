using UnityEngine;

namespace SwingDwing
{
    /// <summary>
    /// The saw designs; CircleObject picks one at random a round, with the line sprite of the same
    /// index, so both arrays have the same length.
    /// </summary>
    public class SwingDwingStoreSprites : MonoBehaviour {
        public static SwingDwingStoreSprites Instance;
        public Sprite[] sawSprite;
        public Sprite[] sawLineSprite;

        void Awake()
        {
            Instance = this;
        }
    }
}
