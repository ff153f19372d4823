using UnityEngine;

namespace Stairway
{
    /// <summary>
    /// Shield spacing shared by every stair: a shield shows at most once per shieldFrequency stair
    /// boxes, counted from the last one shown and from the one where the last shield broke.
    /// </summary>
    public class StairwayShieldInfo : MonoBehaviour
    {
        public static StairwayShieldInfo Instance;

        public int shieldFrequency = 10;

        [HideInInspector]
        public bool isFirstShieldActive;
        [HideInInspector]
        public int previousStairNumber, nextStairToShowShield, shieldDeactiveStairNumber;

        void Awake()
        {
            Instance = this;
        }
    }
}
