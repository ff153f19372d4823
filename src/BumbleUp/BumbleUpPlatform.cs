using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This  class holds the code to controll platform behaviors.
    /// </summary>
	public class BumbleUpPlatform : MonoBehaviour
    {
        /// <summary>
        /// The shield count
        /// </summary>
        public static int shieldCount;

        /// <summary>
        /// The power count
        /// </summary>
        public static int powerCount;

        /// <summary>
        /// Platforms since the last hazard, counted once Score passes 2
        /// </summary>
        static int platformsSinceHazard;

        /// <summary>
        /// A hazard needs more than this many platforms since the last one
        /// </summary>
        static int minHazardGap = 5;

        /// <summary>
        /// The platform mesh filter to update different mesh
        /// </summary>
        public MeshFilter platformMeshFilter;


        /// <summary>
        /// The ruby object
        /// </summary>
        public GameObject rubyObject;

        /// <summary>
        /// The shield object
        /// </summary>
        public GameObject shieldObject;

        /// <summary>
        /// The power object
        /// </summary>
        public GameObject powerObject;

        /// <summary>
        /// The blade object
        /// </summary>
        public GameObject bladeObject;

        /// <summary>
        /// The spike object
        /// </summary>
        public GameObject spikeObject;

        /// <summary>
        /// The laser object
        /// </summary>
        public GameObject laserObject;

        /// <summary>
        /// This method is called at first frame
        /// It updates mesh filter based on different environment
        /// </summary>
        void Start()
        {
            platformMeshFilter.mesh = BumbleUpGamePlay.Instance.environments[BumbleUpGamePlay.Instance.index].stairMesh;
        }

        /// <summary>
        /// This method is called to enable current instance
        /// It spawns platform obstacles at random position with randoms
        /// </summary>
        public void Enable()
        {
            // A recycled platform would otherwise keep the item it showed last time.
            DisableAll();

            // Before the game starts and during the tutorial, platforms stay empty and no counter
            // advances.
            if (!BumbleUpGamePlay.isGameStarted || GlobalData.isInTutorial)
            {
                return;
            }

            // Nothing spawns until Score exceeds 2.
            if (ScoreManager.Score > 2)
            {
                // At most one item per platform, in this priority order. Because of
                // short-circuiting, a check's counter only advances when every earlier check
                // failed.
                if (IsToShowRuby())
                {
                    rubyObject.SetActive(true);
                }
                else if (IsToShowShield())
                {
                    shieldObject.SetActive(true);
                }
                else if (IsToShowPower())
                {
                    powerObject.SetActive(true);
                }
                else if (IsToShowBlade())
                {
                    // Hazards need platformsSinceHazard > minHazardGap before the check. Since
                    // platformsSinceHazard is 1 right after a hazard, at least five hazard-free
                    // platforms (with minHazardGap 5) separate two hazards.
                    platformsSinceHazard = 0;
                    bladeObject.SetActive(true);
                }
                else if (IsToShowLaser())
                {
                    platformsSinceHazard = 0;
                    laserObject.SetActive(true);
                }
                else if (IsToShowSpike())
                {
                    platformsSinceHazard = 0;
                    spikeObject.SetActive(true);
                }

                platformsSinceHazard++;

            }
            // Start runs only once, so the mesh is reapplied here to follow an environment change
            // on reused platforms.
            platformMeshFilter.mesh = BumbleUpGamePlay.Instance.environments[BumbleUpGamePlay.Instance.index].stairMesh;
        }

        /// <summary>
        /// This method called to disable all child obstacles
        /// </summary>
        void DisableAll()
        {
            rubyObject.SetActive(false);
            shieldObject.SetActive(false);
            powerObject.SetActive(false);
            laserObject.SetActive(false);
            bladeObject.SetActive(false);
            spikeObject.SetActive(false);
        }

        /// <summary>
        /// This method is to return if ruby obstacle is  to spawn
        /// </summary>
        /// <returns></returns>
        bool IsToShowRuby()
        {
            // The integer Random.Range(0, 9) returns 0 to 8, so this is a 1 in 9 chance.
            if (rubyObject && Random.Range(0, 9) == 0)
            {
                // The integer overload gives x of -2, -1, 0 or 1.
                rubyObject.transform.localPosition = new Vector3(Random.Range(-2, 2), 0, 0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is to return if shield is to spawn
        /// </summary>
        /// <returns></returns>
        bool IsToShowShield()
        {
            // No random roll is used. The first eligible call once the count passes 15 shows a
            // shield. During shield or power mode the count keeps climbing, so a shield appears on
            // the first eligible platform after the mode ends.
            shieldCount++;

            if (shieldCount > 15 && !BumbleUpPlayer.Instance.isInShieldMode && !BumbleUpPlayer.Instance.isInPowerMode)
            {
                shieldCount = 0;
                shieldObject.transform.localPosition = new Vector3(Random.Range(-2, 2), 0, 0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is to return if power is to spawn
        /// </summary>
        /// <returns></returns>
        bool IsToShowPower()
        {
            // powerCount only advances when powerObject is set. Once it passes 15, each eligible
            // call has a 1 in 9 chance.
            if (powerObject)
            {
                powerCount++;

                if (powerCount > 15 && !BumbleUpPlayer.Instance.isInShieldMode && !BumbleUpPlayer.Instance.isInPowerMode && Random.Range(0, 9) == 0)
                {
                    powerCount = 0;
                    powerObject.transform.localPosition = new Vector3(Random.Range(-2, 2), 0, 0);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method is to return if blade is to spawn
        /// </summary>
        /// <returns></returns>
        bool IsToShowBlade()
        {
            // Blade, laser and spike are each 1 in 9, but they are tried in this order and none is
            // tried during power mode.
            if (bladeObject && platformsSinceHazard > minHazardGap && !BumbleUpPlayer.Instance.isInPowerMode && Random.Range(0, 9) == 0 && !BumbleUpPlayer.Instance.isInPowerMode)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is to return if lasser is to spawn
        /// </summary>
        /// <returns></returns>
        bool IsToShowLaser()
        {
            if (laserObject && platformsSinceHazard > minHazardGap && !BumbleUpPlayer.Instance.isInPowerMode && Random.Range(0, 9) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is to return if spike is to spawn
        /// </summary>
        /// <returns></returns>
        bool IsToShowSpike()
        {
            if (spikeObject && platformsSinceHazard > minHazardGap && Random.Range(0, 9) == 0 && !BumbleUpPlayer.Instance.isInPowerMode)
            {
                return true;
            }
            return false;
        }

    }
}
