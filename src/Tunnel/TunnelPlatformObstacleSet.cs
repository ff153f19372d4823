/*
 * Sets up and retires one tunnel platform segment. Each time it is enabled it hides all of its
 * coin lanes. During gameplay it then shows one random lane with a one-in-five chance. A call to
 * UpdatePlatformObstacleSet removes it from the platform manager's active list and deactivates it
 * once the camera is more than size plus 5 units away.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Tunnel
{
    public class TunnelPlatformObstacleSet : MonoBehaviour
    {

        public TunnelCoinLane[] coinLanes;

        public float size;



        private void OnEnable()
        {
            ActiveRandomCoins();
        }

        public void UpdatePlatformObstacleSet()
        {
            if (IsToDeactivePlatformSet())
            {
                Deactive();
            }
        }

        void ActiveRandomCoins()
        {
            if (coinLanes.Length > 0)
            {
                int laneCount = coinLanes.Length;
                // The integer overload excludes the upper bound, so with 3 lanes the pick is 0, 1
                // or 2.
                int randomLane = Random.Range(0, laneCount);
                for (int i = 0; i < laneCount; i++)
                {
                    coinLanes[i].gameObject.SetActive(false);
                }

                // This rolls 0 to 4, so coins appear on about one enabling in five.
                if (Random.Range(0, 5) == 0)
                {
                    if (GlobalData.isInGamePlay)
                    {
                        coinLanes[randomLane].gameObject.SetActive(true);
                    }
                }
            }
        }

        bool IsToDeactivePlatformSet()
        {
            // This is a straight-line distance, so it also counts when the segment is ahead of the
            // camera.
            if (Vector3.Distance(TunnelCameraService.Instance.camTransform.position, transform.position) > size + 5.0f)
            {
                return true;
            }
            return false;
        }
        void Deactive()
        {
            TunnelPlatformManager.instance.activePlatformObstacleSets.Remove(this);
            gameObject.SetActive(false);
        }
    }
}
