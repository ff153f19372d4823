/*
 * Controls one stair. Once the ball drops more than half a unit below it, the stair fades, floats
 * away and then deactivates, and OnEnable resets it for reuse. The SetLevel methods pass a
 * placement on to the matching item component, skipping base stairs and stairs that lack that
 * component.
 */
using UnityEngine;
using DG.Tweening;

namespace Stairway
{
    public class StairwayStair : MonoBehaviour
    {
        public bool isBaseStair;
        public MeshRenderer meshRenderer;
        public Material matWithAlpha, matWithNoAlpha;
        public StairwayStairBox stairBox;

        public StairwayObstacles obstacles;

        public StairwayRuby ruby;
        public StairwayShield shield;
        public StairwaySlowdown slowdown;
        public StairwayJump jump;

        [HideInInspector]
        public Transform _transform;

        private Color stairColor, fadeOutColor;
        private bool isMaterialSet;

        #region Unity Callback Methods

        void Awake()
        {
            _transform = transform;
            Color curTargetColor = matWithAlpha.color;
            // Alpha -1 lets the eased alpha actually reach zero, so the deactivate check can fire.
            fadeOutColor = new Color(curTargetColor.r, curTargetColor.g, curTargetColor.b, -1.0f);
        }

        void OnEnable()
        {
            isMaterialSet = false;
            meshRenderer.material = matWithNoAlpha;
            // Only the renderer's transform moves during the fade, so resetting its local position
            // undoes the float.
            meshRenderer.gameObject.transform.localPosition = PV.V_0_0_0;
        }

        void Update()
        {
            // Without a ball there is no position to compare, so the stair does nothing.
            if (StairwayBall.Instance == null)
            {
                return;
            }
            Vector3 ballPos = StairwayBall.Instance._transform.position;

            if (ballPos.y + 0.5f < _transform.position.y)
            {
                if (!isMaterialSet)
                {
                    isMaterialSet = true;
                    // The material is swapped once per enable. Reading meshRenderer.material
                    // afterwards gives this renderer its own copy, so the color change does not
                    // reach other stairs.
                    meshRenderer.material = matWithAlpha;
                }
                // At 60 fps t is about 0.056 per frame, so alpha drops from 1 to about 0.89 in the
                // first frame.
                meshRenderer.material.color = Color.Lerp(meshRenderer.material.color, fadeOutColor, Time.deltaTime / 0.3f);
                meshRenderer.gameObject.transform.Translate(PV.UP * Time.deltaTime / 1.0f, Space.World);

                if (meshRenderer.material.color.a <= 0)
                {
                    gameObject.SetActive(false);
                }
            }
        }

        #endregion

        #region Public Methods

        public void SetLevelSpike(SPIKE_PLACEMENT spike_placement)
        {
            if (obstacles != null && !isBaseStair)
                obstacles.ActiveInLevelMode(spike_placement);
        }
        public void SetLevelJump(JUMP_PLACEMENT jump_placement)
        {
            if (jump != null && !isBaseStair)
                jump.ActiveInLevelMode(jump_placement);
        }
        public void SetLevelShield(SHIELD_PLACEMENT shield_placement)
        {
            if (shield != null && !isBaseStair)
                shield.ActiveInLevelMode(shield_placement);
        }
        public void SetLevelSlowDown(SLOW_DOWN_PLACEMENT slow_down_placement)
        {
            if (slowdown != null && !isBaseStair)
                slowdown.ActiveInLevelMode(slow_down_placement);
        }
        public void SetLevelRuby(RUBY_PLACEMENT ruby_placement)
        {
            if (ruby != null && !isBaseStair)
                ruby.ActiveInLevelMode(ruby_placement);
        }

        #endregion
    }
}
