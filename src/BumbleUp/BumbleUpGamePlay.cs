/*
 * Keeps one shared BumbleUpGamePlay and picks a random environment, a stair mesh and panel color,
 * when that instance wakes. It applies hard, low-resolution shadow settings when the component is
 * enabled and turns shadows off when it is disabled.
 */
using UnityEngine;

namespace BumbleUp
{
    public class BumbleUpGamePlay : MonoBehaviour
    {
        public static BumbleUpGamePlay Instance;
        public static bool isGameStarted;

        [System.Serializable]
        public class Environments
        {
            public Mesh stairMesh;
            public Color panelColor;
        }
        public Environments[] environments;
        public int index;

        private void Awake()
        {
            // Only the first instance claims Instance and rolls an index; a later copy leaves
            // Instance alone and keeps its own serialized index.
            if (Instance == null)
            {
                Instance = this;
                // Integer Random.Range excludes the upper bound, so with 4 environments the index
                // is 0 to 3.
                index = Random.Range(0, environments.Length);
            }
        }
        void OnEnable()
        {
            QualitySettings.shadows = ShadowQuality.HardOnly;
            QualitySettings.shadowResolution = ShadowResolution.Low;
            QualitySettings.shadowProjection = ShadowProjection.CloseFit;
            QualitySettings.shadowDistance = 48;
            QualitySettings.shadowmaskMode = ShadowmaskMode.Shadowmask;
            QualitySettings.shadowNearPlaneOffset = 3;
            QualitySettings.shadowCascades = 0;
        }

        void OnDisable()
        {
            QualitySettings.shadows = ShadowQuality.Disable;
            QualitySettings.shadowResolution = ShadowResolution.Low;
            QualitySettings.shadowProjection = ShadowProjection.StableFit;
            QualitySettings.shadowDistance = 0;
            QualitySettings.shadowmaskMode = ShadowmaskMode.Shadowmask;
            QualitySettings.shadowNearPlaneOffset = 3;
            QualitySettings.shadowCascades = 0;
        }
    }
}
