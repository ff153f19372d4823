/*
 * Animates one stair's railing. When enabled it grows from a flattened height. Once the ball drops
 * more than 0.5 units below it, the railing switches to the alpha material, lerps its colour
 * toward fadeOutColor and drifts upward. Enabling restores the opaque material and the saved local
 * position, so the railing resets on every enable cycle. StairwayBall reads stairBox when a
 * railing breaks the shield.
 */
using DG.Tweening;
using UnityEngine;

namespace Stairway
{
    public class StairwayRailingCollider : MonoBehaviour
    {
        public StairwayStairBox stairBox;
        public MeshRenderer meshRenderer;
        public Material matWithAlpha;
        public Material matWithNoAlpha;
        public Transform railingHolder;

        private Transform _transform;

        private Color stairColor;
        private Color fadeOutColor;

        private bool isMaterialSet;

        private Vector3 initialPosition;

        private void Awake()
        {
            _transform = this.transform;
            var color = matWithAlpha.color;
            fadeOutColor = new Color(color.r, color.g, color.b, -1);

            initialPosition = transform.localPosition;
            
            railingHolder.localScale = PV.V_1_0_1;
        }

        private void OnEnable()
        {
            isMaterialSet = false;
            meshRenderer.material = matWithNoAlpha;
            transform.localPosition = initialPosition;
            // Grows the railing over 0.2 s from the flattened scale set in Awake and OnDisable
            // back to full size.
            railingHolder.DOScale(1, 0.2f);
        }
        
        private void OnDisable()
        {
            railingHolder.localScale = PV.V_1_0_1;
        }

        void Update()
        {
            if (StairwayBall.Instance == null)
                return;

           var ballPosition = StairwayBall.Instance._transform.position;

            if (ballPosition.y + 0.5f < _transform.position.y)
            {
                if (!isMaterialSet)
                {
                    isMaterialSet = true;
                    meshRenderer.material = matWithAlpha;
                }

                meshRenderer.material.color = Color.Lerp(meshRenderer.material.color, fadeOutColor,
                    Time.deltaTime / 0.3f);

                // Rises one unit per second for as long as the ball stays below.
                meshRenderer.transform.Translate(PV.UP * Time.deltaTime / 1f);
            }
            
        }
        
    }
}
