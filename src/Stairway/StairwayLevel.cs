/*
 * Describes a hand-built level as an ordered list of stair boxes, each naming a prefab and, for
 * each stair, where jumps, spikes, shields, slowdowns and rubies go. StairwayLevelManager converts
 * every enum here by its integer value, so member order carries the meaning.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayLevel : MonoBehaviour
    {
        /// <summary>
        /// Its value indexes levelStairBoxPrefabs, so the members must stay in the prefab array's
        /// order.
        /// </summary>
        public enum STAIR_BOX_PREFAB
        {
            stairBoxStair3,
            stairBoxStair4,
            stairBoxStair5,
            stairBoxJumpGap,
            stairBoxJumpSpike
        }

        public enum SPIKE_INFO
        {
            None,
            Left,
            LeftMiddle,
            Middle,
            MiddleRight,
            Right,
            LeftRight
        }

        public enum JUMP_INFO
        {
            None,
            Left,
            LeftMiddle,
            Middle,
            MiddleRight,
            Right,
            LeftRight
        }

        public enum SHIELD_INFO
        {
            None,
            Left,
            Middle,
            Right
        }

        public enum SLOWDOWN_INFO
        {
            None,
            Left,
            Middle,
            Right
        }

        public enum RUBY_INFO
        {
            None,
            Left,
            Middle,
            Right
        }

        [System.Serializable]
        public class StairBoxInfo
        {
            public STAIR_BOX_PREFAB stairBoxPrefab;
            /// <summary>
            /// Entry j configures the box's stairs[j], so this array must not be longer than that
            /// prefab's stair list.
            /// </summary>
            public StairInfo[] stairInfos;
        }

        [System.Serializable]
        public class StairInfo
        {
            public JUMP_INFO jumpInfo;
            public SPIKE_INFO spikeInfo;

            public SHIELD_INFO shieldInfo;

            public SLOWDOWN_INFO slowdownInfo;

            public RUBY_INFO rubyInfo;
        }

        public StairBoxInfo[] stairBoxInfos;
    }
}
