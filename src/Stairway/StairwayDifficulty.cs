/*
 * Chooses stair box variety and ball speed from the game mode, level type, score and high score.
 * GetStairBoxIndex picks one of five stair box indexes, and the odds change once the score passes
 * 20. GetDifficulty writes GetSpeed's result into StairwayBall.Instance.speed, scaled by the
 * slowdown multiplier while a slowdown runs. Both methods read static state held elsewhere, so
 * their results change as scoring goes on.
 */
using System;
using UnityEngine;

namespace Stairway
{
    public static class StairwayDifficulty
    {
        public static int lastBallSpeed;
        enum STAIR_PREFABS_NO
        {
            StairBox1,
            StairBox2,
            StairBox3,
            StairBox4,
            StairBox5
        }

        /// <summary>
        /// Up to a score of 20: rand 0–9 gives 3 or 4, 10–29 gives 2, and the rest gives 0 or 1, a
        /// 10/20/70 percent split. Above 20 the split becomes 20/40/40; for example, rand 45
        /// returns 2.
        /// </summary>
        public static int GetStairBoxIndex (int length)
        {
            var rand = UnityEngine.Random.Range(0, 100);
            
            if (ScoreManager.Score <= 20)
            {
                //10%
                if (rand < 10)
                    return UnityEngine.Random.Range(0, 2) != 0 ? 4 : 3;

                //20%
                if (rand >= 10 && rand < 30)
                    return 2;

                //70%
                return UnityEngine.Random.Range(0, 2) == 0 ? 0 : 1;
            }
            
            //20%
            if (rand < 20)
                return UnityEngine.Random.Range(0, 2) != 0 ? 4 : 3;

            //40%
            if (rand >= 20 && rand < 60)
                return 2;

            //40%
            return UnityEngine.Random.Range(0, 2) == 0 ? 0 : 1;
        }

        public static void GetDifficulty()
        {
            if (StairwaySlowdownInfo.Instance.isInSlowdown)
            {
                // The cast truncates: a speed of 125 with a multiplier of 0.7 gives 87.
                StairwayBall.Instance.speed = (int)(GetSpeed() * StairwaySlowdownInfo.Instance.slowdownMultiplier);
            }
            else
            {
                StairwayBall.Instance.speed = GetSpeed();
            }
        }

        /// <summary>
        /// LEVEL mode uses a fixed speed for each level type. INFINITE mode uses the larger of the
        /// high score and the current score, so speed rises only once a run passes the stored best.
        /// Integer Random.Range excludes its upper bound: with a best of 50 the speed is 130 to
        /// 134. Any other mode logs an error and returns 0.
        /// </summary>
        static int GetSpeed()
        {           
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                if (LevelManager.CurrentLevelType == LevelType.Easy)
                    return 120;
                else if (LevelManager.CurrentLevelType == LevelType.Medium)
                    return 125;
                else if (LevelManager.CurrentLevelType == LevelType.Hard)
                    return 130;
                else
                {
                    Debug.LogError("Level e speed zero pay re mama!");
                    return 0;
                }
            }
            
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
            {
                int highScore = ScoreManager.HighScoreStairway;

                if (ScoreManager.Score > highScore)
                    highScore = ScoreManager.Score;
                
                if (highScore <= 20)
                    return UnityEngine.Random.Range(110, 120);
                if (highScore <= 35)
                    return UnityEngine.Random.Range(120, 130);
                if (highScore <= 70)
                    return UnityEngine.Random.Range(130, 135);
                if (highScore <= 100)
                    return UnityEngine.Random.Range(135, 140);
                if (highScore <= 150)
                    return UnityEngine.Random.Range(140, 145);
                if (highScore <= 250)
                    return UnityEngine.Random.Range(145, 150);   
                return UnityEngine.Random.Range(150, 155);
                
            }
            
            Debug.LogError("You did somthing terribly wrong. speed zero pay re mama!");
            return 0;
        }
    }
    
}
