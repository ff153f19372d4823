/*
 * Places a single boost pickup in one of three lanes at the height of the camUp marker when asked,
 * and keeps the pickup and its particle hidden until then. Other classes reach it through the
 * static instance.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleBoostManager : MonoBehaviour
    {
        public static RingleBoostManager instance;
        public Transform camUp;
        public GameObject boost;
        public GameObject boostParticle;
        public const int boostAmount = 20;
        public const int boostTime = 2;


        private readonly Vector3 leftPos = new Vector3(-1.75f, 0f, -2f);
        private readonly Vector3 middlePos = new Vector3(0.6f, 0f, -2f);
        private readonly Vector3 rightPos = new Vector3(2.4f, 0f, -2f);

        private void Awake()
        {
            instance = (instance == null) ? this : instance;
        }

        private void Start()
        {
            boost.SetActive(false);
            boostParticle.SetActive(false);
        }

        public void DropBoost()
        {
            // Integer Random.Range excludes the upper bound, so random is 0 to 99. Values 0 to 32
            // pick left, 33 to 65 middle, and 66 to 99 right; for example, 50 gives middle.
            int random = Random.Range(0, 100);

            if (random < 33)
            {
                boost.transform.position = leftPos;
            }
            else if (random >= 33 && random < 66)
            {
                boost.transform.position = middlePos;
            }
            else
            {
                boost.transform.position = rightPos;
            }

            boost.transform.position = new Vector3(boost.transform.position.x, camUp.position.y, boost.transform.position.z);
            boost.SetActive(true);
        }
    }
}
