/*
 * Runs a timed slowdown as a multiplier that eases from 1 down to slowdownFactor over
 * speeddownTime, then back up to 1 over speedupTime. TakeSlowDown starts the cycle, and Update
 * advances it only while gameplay is running and is not paused, over or in tutorial.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwaySlowdownInfo : MonoBehaviour
    {
        public static StairwaySlowdownInfo Instance;

        public bool isInSlowdown;
        public bool isInSpeedup, isInSpeeddown;
        private float currentTime;
        
        public float speedupTime = 2.5f;
        public float speeddownTime = 2.5f;

        [HideInInspector]
        public float slowdownMultiplier = 1;

        [Range(0, 1)]
        public float slowdownFactor = 0.7f;

        private float normalfactor = 1;


        #region Unity Callback Methods

        void Awake()
        {
            // The first instance to wake stays the singleton; later ones do not replace it.
            Instance = Instance != null ? Instance : this;
        }

        void OnDisable()
        {
            isInSlowdown = false;
            isInSpeeddown = false;
            isInSpeedup = false;
            slowdownMultiplier = 1;
            currentTime = 0;
        }

        void Update()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver || GlobalData.isInPause || GlobalData.isInTutorial)
            {
                return;
            }

            if (!isInSlowdown)
            {
                return;
            }

            currentTime -= Time.deltaTime;

            // This check runs before the lerps, so the frame that crosses zero starts the speed-up
            // at t 0, which gives exactly slowdownFactor.
            if (currentTime <= 0 && isInSpeeddown)
            {
                isInSpeeddown = false;
                isInSpeedup = true;
                currentTime = speedupTime;
            }

            if (isInSpeeddown)
            {
                // With speeddownTime 2.5 and 1 s elapsed, t is 0.4 and the multiplier is 1 + (0.7
                // - 1) * 0.4 = 0.88.
                slowdownMultiplier = Mathf.Lerp(normalfactor, slowdownFactor, (speeddownTime - currentTime) / speeddownTime);
            }

            if (isInSpeedup)
            {
                slowdownMultiplier = Mathf.Lerp(slowdownFactor, normalfactor, (speedupTime - currentTime) / speedupTime);
            }

            // Clearing isInSlowdown stops the timer until the next TakeSlowDown.
            if (currentTime <= 0 && isInSpeedup)
            {
                isInSpeedup = false;
                isInSlowdown = false;
                slowdownMultiplier = 1;
            }

        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Starts the speed-down phase; the timer is loaded with speeddownTime.
        /// </summary>
        public void TakeSlowDown()
        {
            currentTime = speeddownTime;
            isInSpeeddown = true;
            isInSlowdown = true;
        }
        #endregion
    }
}
