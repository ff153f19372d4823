/*
 * Fades out and discards a ruby pickup in two cases: once the ball has dropped more than half a
 * unit below it, and once it is marked taken. Each case swaps in the fade material the first time,
 * eases the color toward a target alpha every frame, and deactivates the object when alpha reaches
 * zero. OnEnable undoes all of this so the object can be reused.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayRubyCollider : MonoBehaviour
    {
        public MeshRenderer meshRenderer;
        public Material fadeMaterial, defaultMaterial;
        public bool isTaken, isSetMode;

        private Transform _transform;
        private Color stairColor, fadeOutColor;

        #region Unity Callback Methods

        void Awake()
        {
            _transform = transform;
            Color curTargetColor = fadeMaterial.color;
            // A target alpha of -1 rather than 0 lets the eased alpha actually cross zero; easing
            // toward 0 would only approach it, and the disable checks would never fire.
            fadeOutColor = new Color(curTargetColor.r, curTargetColor.g, curTargetColor.b, -1.0f);
            defaultMaterial = meshRenderer.material;
        }

        void OnEnable()
        {
            isTaken = false;
            isSetMode = false;
            meshRenderer.material = defaultMaterial;
            meshRenderer.gameObject.transform.parent.gameObject.transform.localPosition = PV.V_0_0_0;
            meshRenderer.gameObject.transform.parent.gameObject.transform.localScale = PV.V_1_1_1;
        }

        void Update()
        {
            Vector3 ballPos = StairwayBall.Instance._transform.position;
            if (ballPos.y + 0.5f < _transform.position.y)
            {
                if (!isSetMode)
                {
                    isSetMode = true;
                    meshRenderer.material = fadeMaterial;
                }
                // At 60 fps t is about 0.056, so alpha 1 drops to about 0.89 in one frame.
                meshRenderer.material.color = Color.Lerp(meshRenderer.material.color, fadeOutColor, Time.deltaTime / 0.3f);
                meshRenderer.gameObject.transform.parent.gameObject.transform.Translate(PV.UP * Time.deltaTime / 1.0f, Space.World);

                if (meshRenderer.material.color.a <= 0)
                {
                    gameObject.SetActive(false);
                }
            }

            if (isTaken)
            {
                if (!isSetMode)
                {
                    isSetMode = true;
                    meshRenderer.material = fadeMaterial;
                }
                meshRenderer.material.color = Color.Lerp(meshRenderer.material.color, fadeOutColor, Time.deltaTime / 0.2f);
                // Scale covers 40% of the remaining way to 2 each frame, e.g. 1, 1.4, 1.64; both
                // blocks can run in the same frame and fade twice.
                meshRenderer.gameObject.transform.parent.gameObject.transform.localScale = Vector3.Lerp(meshRenderer.gameObject.transform.parent.gameObject.transform.localScale, PV.V_2_2_2, 0.4f);

                if (meshRenderer.material.color.a <= 0)
                {
                    gameObject.SetActive(false);
                }
            }
        }

        #endregion
    }
}
