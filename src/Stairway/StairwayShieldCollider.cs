/*
 * Fades out a shield pickup in two cases: after the ball has fallen more than half a unit below
 * it, floating it upward meanwhile, or after it is marked taken, growing it toward double size.
 * The fade material is swapped in at most once per enable, tracked by isSetMode, and the object
 * deactivates itself when alpha reaches zero.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayShieldCollider : MonoBehaviour
    {
        public MeshRenderer meshRenderer;
        public Material fadeMaterial, defaultMaterial;
        public bool isTaken, isSetMode;

        private Transform _transform;
        private Color fadeOutColor;

        #region Unity Callback Methods

        void Awake()
        {
            _transform = transform;
            Color curTargetColor = fadeMaterial.color;
            // A target alpha of -1 makes the per-frame easing pass through zero in finite time, so
            // the alpha checks below can succeed.
            fadeOutColor = new Color(curTargetColor.r, curTargetColor.g, curTargetColor.b, -1.0f);
            defaultMaterial = meshRenderer.material;
        }

        void OnEnable()
        {
            isTaken = false;
            isSetMode = false;
            // Restores the material, parent position and scale that the fade changed, so a reused
            // pickup starts out visible again.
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
                meshRenderer.material.color = Color.Lerp(meshRenderer.material.color, fadeOutColor, Time.deltaTime / 0.3f);
                meshRenderer.gameObject.transform.parent.gameObject.transform.Translate(Vector3.up * Time.deltaTime / 1.0f, Space.World);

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
                // The taken fade divides by 0.2 s instead of 0.3 s, so t is larger and alpha falls
                // faster.
                meshRenderer.material.color = Color.Lerp(meshRenderer.material.color, fadeOutColor, Time.deltaTime / 0.2f);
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
