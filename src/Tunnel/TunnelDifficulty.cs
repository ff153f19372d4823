/*
 * Sets the player's forward and inverse rotation speeds from the score. The static state is shared
 * by all callers, and UpdateDifficulty is meant to run every frame. A new target is picked only
 * when the score exactly equals a table key, so a score that skips a key never uses that step.
 * Each call pushes the eased speeds into TunnelPlayer. SetLastDifficulty saves the current
 * targets, and GetLastDifficulty loads them back as both current and target.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tunnel
{
    public class TunnelDifficulty
    {
        private static float currentForwardSpeed;
        private static float targetForwardSpeed;
        private static float lastForwardSpeed;
        private static float currentInverseRotationSpeed;
        private static float targetInverseRotationSpeed;
        private static float lastInverseRotationSpeed;
        
        /// <summary>
        /// Keys are exact scores, not ranges. A score of 30 keeps the target set at 25, which is
        /// 26.
        /// </summary>
        public static Dictionary<int, float> playerForwardSpeeds = new Dictionary<int, float>()
        {
            { 0, 25f },
            { 25, 26f },
            { 50, 27f },
            { 60, 28f },
            { 70, 30f },
            { 100, 31f },
            { 110, 32f },
            { 120, 35f },
        };
        
        public static Dictionary<int, float> playerInverseRotationSpeeds = new Dictionary<int, float>()
        {
            { 0, 3.5f },
            { 25, 3.55f },
            { 50, 3.6f },
            { 60, 3.7f },
            { 70, 3.8f },
            { 100, 3.9f },
            { 110, 4.1f },
            { 120, 4.2f }
        };

        public static void UpdateDifficulty()
        {
            if (playerForwardSpeeds.ContainsKey(ScoreManager.Score))
            {
                targetForwardSpeed = playerForwardSpeeds[ScoreManager.Score];
                // While the score stays on a key, this runs every frame, so the easing restarts
                // each time from the player's actual speed.
                currentForwardSpeed = TunnelPlayer.Instance.forwardSpeed;
            }
            // This check reads the forward table's keys. That works because both tables use the
            // same keys.
            if (playerForwardSpeeds.ContainsKey(ScoreManager.Score))
            {
                targetInverseRotationSpeed = playerInverseRotationSpeeds[ScoreManager.Score];
                currentInverseRotationSpeed = TunnelPlayer.Instance.inverseRotationSpeed;
            }
            // The current speed moves on each frame, so it closes most of the gap to the target in
            // about 0.2 s.
            TunnelPlayer.Instance.forwardSpeed = currentForwardSpeed = Mathf.Lerp(currentForwardSpeed, targetForwardSpeed, Time.deltaTime / .2f);
            TunnelPlayer.Instance.inverseRotationSpeed = currentInverseRotationSpeed = Mathf.Lerp(currentInverseRotationSpeed, targetInverseRotationSpeed, Time.deltaTime / .2f);
        }

        public static void SetLastDifficulty()
        {
            // It saves the targets, not the speeds the player is moving at now.
            lastForwardSpeed = targetForwardSpeed;
            lastInverseRotationSpeed = targetInverseRotationSpeed;
        }

        public static void GetLastDifficulty()
        {
            // Only the static fields change here. The next UpdateDifficulty writes the saved
            // values to the player, because current and target are now equal. If the score sits on
            // a key, that key's target is used instead.
            currentForwardSpeed = lastForwardSpeed;
            currentInverseRotationSpeed = lastInverseRotationSpeed;
            targetForwardSpeed = lastForwardSpeed;
            targetInverseRotationSpeed = lastInverseRotationSpeed;
        }
    }
}
