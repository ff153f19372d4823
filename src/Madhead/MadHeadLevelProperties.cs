/*
 * Holds Inspector-set integer tables for three difficulties, each giving score, boom, shield, slow
 * and blink values per level, which MadHeadLevelManager reads by index.
 */
namespace Madhead
{
    using UnityEngine;

    public class MadHeadLevelProperties : MonoBehaviour
    {
        public static MadHeadLevelProperties Instance;

        /// <summary>
        /// Index i holds level i + 1; each array needs at least as many entries as the manager's
        /// matching total, since it reads every index below that total.
        /// </summary>
        [Header("Easy Level Properties")]
        public int[] EasyScore = new int[12];
        public int[] EasyBoom = new int[12];
        public int[] EasyShield = new int[12];
        public int[] EasySlow = new int[12];
        public int[] EasyBlink = new int[12];

        [Header("Medium Level Properties")]
        public int[] MidScore = new int[12];
        public int[] MidBoom = new int[12];
        public int[] MidShield = new int[12];
        public int[] MidSlow = new int[12];
        public int[] MidBlink = new int[12];

        [Header("Hard Level Properties")]
        public int[] HardScore = new int[12];
        public int[] HardBoom = new int[12];
        public int[] HardShield = new int[12];
        public int[] HardSlow = new int[12];
        public int[] HardBlink = new int[12];

        private void Awake()
        {
            Instance = Instance == null ? this : Instance;
        }
    }
}
