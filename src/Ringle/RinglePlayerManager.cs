/*
 * Holds the three player balls in parallel arrays and answers group queries about them: the
 * highest and lowest of the balls that have jumped, and whether any has jumped yet, which the
 * camera and other systems wait on. It also starts and stops a boost for every active ball at once
 * and hands the camera its boost target.
 */
using UnityEngine;

namespace Ringle
{
    public class RinglePlayerManager : MonoBehaviour
    {
        public static RinglePlayerManager instance;

        public RinglePlayer[] playerScripts;
        public Transform[] playerTransforms;
        public GameObject[] playerObjects;
        public int numberOfPlayers;

        public bool isAnyPlayerJumped;
        public bool isBoosting;

        private void Awake()
        {
            instance = (instance == null) ? this : instance;

            // The count comes from playerTransforms, so playerScripts must be at least as long.
            // The boost and character methods still index 0 to 2 directly.
            numberOfPlayers = playerTransforms.Length;
        }

        public bool IsAnyPowerUpActive()
        {
            return isBoosting;
        }

        public float MaxHeightInActiveBalls()
        {
            // Starting at 0 means 0 is returned when no ball has jumped or when all jumped balls
            // are below zero.
            float maxHeight = 0;

            for (int i = 0; i < numberOfPlayers; i++)
            {
                if (playerScripts[i].isBallJumped)
                {
                    if (playerTransforms[i].position.y > maxHeight)
                    {
                        maxHeight = playerTransforms[i].position.y;
                    }
                }
            }

            return maxHeight;
        }

        public float MinHeightInActiveBalls()
        {
            // 99999 is returned when no ball has jumped.
            float minHeight = 99999;

            for (int i = 0; i < numberOfPlayers; i++)
            {
                if (playerScripts[i].isBallJumped)
                {
                    if (playerTransforms[i].position.y < minHeight)
                    {
                        minHeight = playerTransforms[i].position.y;
                    }
                }
            }

            return minHeight;
        }

        private void CheckIfAnyBallJumped()
        {
            for (int i = 0; i < numberOfPlayers; i++)
            {
                if (playerScripts[i].isBallJumped)
                {
                    // This flag latches true; nothing here resets it.
                    isAnyPlayerJumped = true;
                }
            }
        }

        private void Update()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver) { return; }

            if (!isAnyPlayerJumped)
                CheckIfAnyBallJumped();
        }

        public void BoostStart()
        {
            // Repeated calls during a boost are ignored, so the target stays fixed from the
            // heights at the first call.
            if (isBoosting)
                return;

            isBoosting = true;
            // The target is 20 units above the highest jumped ball. With the highest at 30, the
            // three balls are given 50, 50.2 and 50.4, each with its own lane, and the camera gets
            // 50.
            float targetY = MaxHeightInActiveBalls() + RingleBoostManager.boostAmount;

            if (playerObjects[0].activeInHierarchy)
                playerScripts[0].StartBoost(targetY, BallPosition.Left);
            if (playerObjects[1].activeInHierarchy)
                playerScripts[1].StartBoost(targetY + 0.2f, BallPosition.Middle_Left);
            if (playerObjects[2].activeInHierarchy)
                playerScripts[2].StartBoost(targetY + 0.4f, BallPosition.Right);

            RingleCameraFollow.instance.StartBoostFollow(targetY);
        }

        public void BoostStop()
        {
            if (!isBoosting)
                return;

            isBoosting = false;

            if (playerObjects[0].activeInHierarchy)
                playerScripts[0].BoostEnd();
            if (playerObjects[1].activeInHierarchy)
                playerScripts[1].BoostEnd();
            if (playerObjects[2].activeInHierarchy)
                playerScripts[2].BoostEnd();

            RingleCameraFollow.instance.EndBoostFollow();
        }

        public void UpdateCharacters()
        {
            playerScripts[0].UpdatePlayerParts();
            playerScripts[1].UpdatePlayerParts();
            playerScripts[2].UpdatePlayerParts();
        }
    }
}
