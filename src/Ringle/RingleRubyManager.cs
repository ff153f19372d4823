/*
 * Drops one shared ruby object into one of three lanes, at the height of cameraUp, whenever the
 * score passes a threshold kept in a static field. Each OnGamePlay event sets that threshold to
 * the current score plus a random gap. During play outside the tutorial, and with no power-up
 * active, Update drops the ruby and picks the next threshold.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleRubyManager : MonoBehaviour
    {
        public static RingleRubyManager instance;

        public Transform cameraUp;
        public GameObject ruby;
        public GameObject rubyParticle;

        Vector3 leftRubyPos = new Vector3(-1.25f, 0, -2);
        Vector3 middleRubyPos = new Vector3(0.1f, 0, -2);
        Vector3 rightRubyPos = new Vector3(1.9f, 0, -2);

        /// <summary>
        /// Starts at 99999 so no ruby drops before the first OnGamePlay sets a real threshold.
        /// </summary>
        static int nextRubyAtScore = 99999;

        void Awake()
        {
            instance = instance == null ? this : instance;
        }

        void OnEnable()
        {
            GameEvents.OnGamePlay += OnGamePlay;
        }

        void OnDisable()
        {
            GameEvents.OnGamePlay -= OnGamePlay;
        }

        void OnGamePlay()
        {
            if (GlobalData.isInRevival)
            {
                IncreaseNextRubyAtScore();
            }
            else
            {
                nextRubyAtScore = 0;
                IncreaseNextRubyAtScore();
            }
        }

        void Start()
        {
            ruby.SetActive(false);
            rubyParticle.SetActive(false);
        }

        public void IncreaseNextRubyAtScore()
        {
            // Unity's integer Range excludes the upper bound, so the gap is 18 to 24. At score 40,
            // the next ruby comes once the score exceeds 58 to 64.
            int gap = UnityEngine.Random.Range(18, 25);
            nextRubyAtScore = ScoreManager.Score + gap;
        }

        
        void Update()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver|| GlobalData.isInTutorial)
                return;

            // While a power-up is active nothing happens, but the threshold stays passed, so the
            // ruby drops on the first frame after the power-up ends.
            if (nextRubyAtScore < ScoreManager.Score && !RinglePlayerManager.instance.IsAnyPowerUpActive())
            {
                IncreaseNextRubyAtScore();
                DropRuby();
            }
        }

        

        void DropRuby()
        {
            // Values 0 to 32 pick left, 33 to 65 middle and 66 to 99 right, so right gets 34 of
            // the 100 values.
            int random = Random.Range(0, 100);
            if (random < 33)
            {
                ruby.transform.position = leftRubyPos;
            }
            else if (random >= 33 && random < 66)
            {
                ruby.transform.position = middleRubyPos;
            }
            else
            {
                ruby.transform.position = rightRubyPos;
            }

            ruby.transform.position = new Vector3(ruby.transform.position.x, cameraUp.transform.position.y, ruby.transform.position.z);

            ruby.SetActive(true);
        }
    }
}
