/*
 * Holds one level's five integer settings, built by MadHeadLevelManager from the per-difficulty
 * arrays.
 */
namespace Madhead
{
    using UnityEngine;

    public class MadHeadLevelComponent : MonoBehaviour
    {
    
        public int score;
        public int boom;
        public int shiled;
        public int blink;
        public int slow;
        /// <summary>
        /// Arguments come in score, boom, shiled, slow, blink order, so slow comes before blink.
        /// </summary>
        public MadHeadLevelComponent(int score, int boom, int shiled, int slow, int blink)
        {
            this.score = score;
            this.boom = boom;
            this.shiled = shiled;
            this.slow = slow;
            this.blink = blink;
        }
    }
}
