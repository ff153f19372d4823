/*
 * Holds the store's per-character data behind a static Instance that Awake assigns, plus sprite
 * animations. A MyAnimation bounces its frame between the first and last sprites. The entry with
 * index 0 also rests on frame 0 between bursts.
 */
using UnityEngine;

namespace Duckling
{
    public class DucklingStoreSprites : MonoBehaviour {
        public static DucklingStoreSprites Instance;
        /// <summary>
        /// Indexed by the selected store item, as ReadyPlayer does.
        /// </summary>
        public Sprite[] charSprites;
        public string[] charNames;
        public string[] charDesc;
        public int[] rareCost;
        public Color[] obsColors;
        public Color[] shadowColors;
        public Sprite[] icons;
        public ColorList[] iconColors;

        public MyAnimation[] animations;

        void Awake()
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Wraps a color array so arrays of arrays can be serialized and edited in the Inspector.
    /// </summary>
    [System.Serializable]
    public class ColorList { public Color[] colors; }

    [System.Serializable]
    public class MyAnimation
    {
        public Sprite[] sprites;
        /// <summary>
        /// Store item index this animation belongs to; ReadyPlayer matches it against the
        /// selection.
        /// </summary>
        public int index;
        public float duration;
        private int currFrame;
        private int dir = 1;
        private float pauseDuration = 0.8f;
        private int _counter = -1;

        void Start()
        {
            pauseDuration = Random.Range(1f, 1.5f);
            _counter = -1;
        }

        /// <summary>
        /// For index 0, a countdown lowered by Time.deltaTime on each call gates each burst. A
        /// burst runs while _counter counts down from 10, and each time _counter ends below 0 the
        /// countdown gets a new value between 0.4 and 0.8.
        /// </summary>
        public void PlayNextFrame()
        {
            if (index == 0)
            {
                pauseDuration -= Time.deltaTime;
                if (pauseDuration < 0 && _counter < 0)
                    _counter = 10;
                if (_counter < 0 && currFrame == 0)
                {
                    return;
                }
                _counter--;
                if (_counter < 0)
                    pauseDuration = Random.Range(0.4f, 0.8f);
            }
            // The frame bounces between the ends. With 3 sprites: 0, 1, 2, 3 flips dir and clamps
            // to 2, then 1, 0, -1 flips and clamps to 0. Each end frame therefore shows twice.
            currFrame += dir;
            if (currFrame == sprites.Length)
                dir = -1;
            if (currFrame < 0)
                dir = 1;
            currFrame = Mathf.Clamp(currFrame, 0, sprites.Length - 1);
        }

        public Sprite GetCurrentFrame()
        {
            return sprites[currFrame];
        }
    }
}
