/*
 * Raises difficulty with score. It picks jump duration and height by score band, randomly decides
 * for each jump whether the ball stays in lane or changes one or two lanes, and brings in the
 * second and third balls once the score passes thresholds rolled at startup. Extra balls are
 * enabled as a side effect of GetJumpHeight, which calls CheckToEnableBall. A spawned ball starts
 * at the previous ball's position and lane and jumps at once, and numberOfActivePlayers counts the
 * balls enabled so far.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleDifficulty : MonoBehaviour 
	{
        public static RingleDifficulty instance;

        // First Player == 1
        // Second Player == 2
        // Third Player == 3
        public int numberOfActivePlayers = 1;
        private GameObject firstPlayer;
        private GameObject secondPlayer;
        private GameObject thirdPlayer;
        private RinglePlayer firstPlayerScript;
        private RinglePlayer secondPlayerScript;
        private RinglePlayer thirdPlayerScript;

        private bool isSecondPlayerEnabled;
        private bool isThirdPlayerEnabled;

        public static int secondPlayerSpawnScore;
        public static int thirdPlayerSpawnScore;

        private void Awake()
        {
            // Keeps the first instance. The static GetJumpHeight calls through it, so one must
            // exist before that method is used.
            instance = (instance == null) ? this : instance;

            // Integer Random.Range excludes the max, so the second ball appears once the score
            // passes a value from 100 to 199, and the third once it passes a value from 300 to
            // 399. These thresholds are static and are rolled again on each Awake.
            secondPlayerSpawnScore = Random.Range(100, 200);
            thirdPlayerSpawnScore = Random.Range(300, 400);
        }

        private void Start()
        {
            // Needs RinglePlayerManager to have set its instance in Awake and to hold at least
            // three players, indexed 0 to 2.
            firstPlayer = RinglePlayerManager.instance.playerTransforms[0].gameObject;
            firstPlayerScript = RinglePlayerManager.instance.playerScripts[0];
            secondPlayer = RinglePlayerManager.instance.playerTransforms[1].gameObject;
            secondPlayerScript = RinglePlayerManager.instance.playerScripts[1];
            thirdPlayer = RinglePlayerManager.instance.playerTransforms[2].gameObject;
            thirdPlayerScript = RinglePlayerManager.instance.playerScripts[2];
        }

        /// <summary>
        /// Bands use strict greater-than, with thresholds that double from 25 to 3200, and duration
        /// drops by 0.0375 per band from 1.5 to 1.2. A score of 150 passes 100 but not 200 and
        /// gives 1.3875; a score of exactly 100 gives 1.4250.
        /// </summary>
        public static float GetJumpDuration()
        {
            int score = ScoreManager.Score;

            if (score > 3200)
            {
                return 1.2f;
            }
            else if (score > 1600)
            {
                return 1.2375f;
            }
            else if (score > 800)
            {
                return 1.2750f;
            }
            else if (score > 400)
            {
                return 1.3125f;
            }
            else if (score > 200)
            {
                return 1.3500f;
            }
            else if (score > 100)
            {
                return 1.3875f;
            }
            else if (score > 50)
            {
                return 1.4250f;
            }
            else if (score > 25)
            {
                return 1.4625f;
            }
            else
            {
                return 1.5f;
            }
        }

        public static float GetJumpHeight()
        {
            int score = ScoreManager.Score;

            // Every height query also checks whether to spawn another ball, so ball spawning is
            // tied to how often heights are requested rather than to a timer.
            instance.CheckToEnableBall();

            // Uses the same bands as GetJumpDuration. A score of 60 passes 50 and returns 6.750,
            // 30 returns 6.375, and 0 returns 6.
            if (score > 3200)
            {
                return 8.0f;
            }
            else if (score > 1600)
            {
                return 7.625f;
            }
            else if (score > 800)
            {
                return 7.250f;
            }
            else if (score > 400)
            {
                return 6.875f;
            }
            else if (score > 200)
            {
                return 6.500f;
            }
            else if (score > 100)
            {
                return 6.125f;
            }
            else if (score > 50)
            {
                return 6.750f;
            }
            else if (score > 25)
            {
                return 6.375f;
            }
            else
            {
                return 6f;
            }
        }

        /// <summary>
        /// At most one ball is enabled per call: after enabling the second, the method returns, so
        /// the third waits for a later call. In LEVEL mode each ball also needs its level flag and
        /// no running boost; other modes check only the score and the enabled flag.
        /// </summary>
        private void CheckToEnableBall()
        {
            int score = ScoreManager.Score;

            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                if (RingleLevel.isSecondCharacterEnabled && !RinglePlayerManager.instance.isBoosting)
                {
                    if (score > secondPlayerSpawnScore && !isSecondPlayerEnabled)
                    {
                        CheckToEnableSecondBall();
                        return;
                    }
                }
            }
            else if (score > secondPlayerSpawnScore && !isSecondPlayerEnabled)
            {
                CheckToEnableSecondBall();
                return;
            }

            // This check does not test whether the second ball is enabled. In LEVEL mode it
            // depends only on the third-ball flag, the boost state and the score.
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                if (RingleLevel.isThirdCharcterIsEnabled && !RinglePlayerManager.instance.isBoosting)
                {
                    if (score > thirdPlayerSpawnScore && !isThirdPlayerEnabled)
                    {
                        CheckToEnableThirdBall();
                    }
                }
            }
            else if (score > thirdPlayerSpawnScore && !isThirdPlayerEnabled)
            {
                CheckToEnableThirdBall();
            }
        }

        /// <summary>
        /// The guard repeats the caller's test, so a direct call cannot add the ball twice or count
        /// it twice in numberOfActivePlayers.
        /// </summary>
        private void CheckToEnableSecondBall()
        {
            if (isSecondPlayerEnabled == true)
                return;

            isSecondPlayerEnabled = true;
            numberOfActivePlayers++;
            // Position and lane are copied before SetActive, so the ball appears where the first
            // ball is and DoJump starts from that lane.
            secondPlayer.transform.position = firstPlayer.transform.position;
            secondPlayerScript.ballPosition = firstPlayerScript.ballPosition;
            secondPlayer.SetActive(true);
            secondPlayerScript.DoJump();

            SoundManager.PlaySound(RingleSoundClips.instance.sound_clone);
        }

        private void CheckToEnableThirdBall()
        {
            if (isThirdPlayerEnabled == true)
                return;

            isThirdPlayerEnabled = true;
            numberOfActivePlayers++;
            // The third ball copies the second ball's position and lane, not the first's.
            thirdPlayer.transform.position = secondPlayer.transform.position;
            thirdPlayerScript.ballPosition = secondPlayerScript.ballPosition;
            thirdPlayer.SetActive(true);
            thirdPlayerScript.DoJump();

            SoundManager.PlaySound(RingleSoundClips.instance.sound_clone);
        }

        /// <summary>
        /// Writes the outcome through the two ref flags rather than returning it. A straight jump
        /// keeps both flags false, a single lane change sets only isToChangeLane, and a double lane
        /// change sets both. One roll from 0 to 99 is compared with the band's cut points: at 250
        /// meters, a roll of 65 falls in 10 to 69 and gives a single lane change, while 75 gives a
        /// double.
        /// </summary>
        public static void SetLaneJumpProperties(ref bool isToChangeLane, ref bool isToJumpDoubleLane, int metersTravelled)
        {
            int random = Random.Range(0, 100);

            // Negative distances fall into this first band, and the later bands cover every value
            // from 25 up, so exactly one branch always runs.
            if (metersTravelled < 25)
            {
                // 50% simple jump, 50% lane jump
                if (random < 50) { StraightJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else { SingleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
            }
            else if (metersTravelled >= 25 && metersTravelled < 50)
            {
                // 30% simple jump, 70% lane jump
                if (random < 30) { StraightJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else { SingleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
            }
            else if (metersTravelled >= 50 && metersTravelled < 100)
            {
                // 20% simple jump, 80% lane jump
                if (random < 20) { StraightJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else { SingleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
            }
            else if (metersTravelled >= 100 && metersTravelled < 200)
            {
                // 10% simple jump, 70% lane jump, 20% middle jump
                if (random < 10)
                {
                    StraightJump(ref isToChangeLane, ref isToJumpDoubleLane);
                }
                else if (random >= 10 && random < 80) { SingleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else { DoubleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
            }
            else if (metersTravelled >= 200 && metersTravelled < 300)
            {
                // 10% simple jump, 60% lane jump, 30% middle jump
                if (random < 10) { StraightJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else if (random >= 10 && random < 70) { SingleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else { DoubleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
            }
            else if (metersTravelled >= 300 && metersTravelled < 400)
            {
                // 10% simple jump, 50% lane jump, 40% middle jump
                if (random < 10) { StraightJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else if (random >= 10 && random < 60) { SingleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else { DoubleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
            }
            else if (metersTravelled >= 400 && metersTravelled < 500)
            {
                // 10% simple jump, 45% lane jump, 45% middle jump
                if (random < 10) { StraightJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else if (random >= 10 && random < 55) { SingleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else { DoubleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
            }
            else if (metersTravelled >= 500 && metersTravelled < 600)
            {
                // 5% simple jump, 50% lane jump, 45% middle jump
                if (random < 5) { StraightJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else if (random >= 5 && random < 55) { SingleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else { DoubleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
            }
            else if (metersTravelled >= 600)
            {
                // 0% simple jump, 50% lane jump, 50% middle jump
                if (random < 50) { SingleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
                else { DoubleJump(ref isToChangeLane, ref isToJumpDoubleLane); }
            }
        }

        private static void StraightJump(ref bool isToChangeLane, ref bool isToJumpDoubleLane)
        {
            isToChangeLane = false;
            isToJumpDoubleLane = false;
        }

        private static void SingleJump(ref bool isToChangeLane, ref bool isToJumpDoubleLane)
        {
            isToChangeLane = true;
            isToJumpDoubleLane = false;
        }

        private static void DoubleJump(ref bool isToChangeLane, ref bool isToJumpDoubleLane)
        {
            isToChangeLane = true;
            isToJumpDoubleLane = true;
        }
    }
}
