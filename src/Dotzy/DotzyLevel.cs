using UnityEngine;

namespace Dotzy
{
    /// <summary>
    /// One board layout: where the balls start, the spots for targets, gems and the shield, and
    /// the moving spikes that patrol while it is shown.
    /// </summary>
    public class DotzyLevel : MonoBehaviour
    {
        public Transform startPoint;
        public Transform[] targetPoints;
        public Transform[] starPoints;
        /// <summary>
        /// Empty on layouts without a shield.
        /// </summary>
        public Transform[] shieldPoints;
        public MovingSpike[] movingSpikes;

        public Vector3 RandomTargetPosition()
        {
            return targetPoints[Random.Range(0, targetPoints.Length)].position;
        }

        public Vector3 RandomStarPosition()
        {
            return starPoints[Random.Range(0, starPoints.Length)].position;
        }

        public Vector3 RandomShieldPosition()
        {
            return shieldPoints[Random.Range(0, shieldPoints.Length)].position;
        }

        public bool hasShield()
        {
            return shieldPoints.Length > 0;
        }
    }
}
