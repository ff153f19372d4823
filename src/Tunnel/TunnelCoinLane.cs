/*
 * Turns every coin in the lane back on each time the lane is enabled, restoring any that were
 * switched off.
 */
using UnityEngine;

namespace Tunnel
{
    public class TunnelCoinLane : MonoBehaviour
    {
        public GameObject[] coins;

        private void OnEnable()
        {
            for (int i = 0, length = coins.Length; i < length; i++)
            {
                coins[i].SetActive(true);
            }
        }
    }
}
