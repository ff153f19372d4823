/*
 * Animates a jump pad's mesh. SpringEffect plays a three-step squash tween. Once the ball falls
 * below the pad, Update swaps to a transparent material, fades it and lifts the mesh away.
 * OnEnable restores the starting material and pose so a reused pad starts fresh.
 */
using DG.Tweening;
using UnityEngine;

namespace Stairway
{
    public class StairwayJumpCollider : MonoBehaviour
    {
        public Transform jumpPointTransform;
        public Transform landPointTransform;

        public Transform meshParentTransform;
        public Transform meshTransform;
        public MeshRenderer meshRenderer;

        public Material matWithAlpha;
        public Material matWithNoAlpha;

        Transform _transform;

        Color stairColor; 
        Color fadeOutColor;

        float tweenDuration = 0.2f;

        bool isMaterialSet = false;

        float firstYPos = 0.145f;
        float secondYPos = 0.13f;
        float thirdYPos = 0.135f;

        float firstScale = 4.6f;
        float secondScale = 3.8f;
        float thirdScale = 4f;

        void Awake()
        {
            _transform = transform;

            // Keeps the alpha material's RGB with a new alpha as the target colour for the fade in
            // Update.
            Color matWithAlphaColor = matWithAlpha.color;
            // Update the color's alpha component
            fadeOutColor = new Color(matWithAlphaColor.r, matWithAlphaColor.g, matWithAlphaColor.b, -1f);
        }

        void OnEnable()
        {
            isMaterialSet = false;

            meshRenderer.material = matWithNoAlpha;
            meshParentTransform.localPosition = PV.V_0_0_0;
            meshParentTransform.localScale = PV.V_1_1_1;
            meshTransform.localPosition = new Vector3(+0.025f, 0.13f, 0f);
            meshTransform.localScale = PV.V_1_1_1 * 4f;
        }

        void Update()
        {
            if (StairwayBall.Instance != null)
            {
                Vector3 ballPos = StairwayBall.Instance._transform.position;

                // Triggers once the ball is more than 0.5 units below this object. For example,
                // with the pad at y 3 and the ball at 2.4, 2.4 + 0.5 = 2.9 < 3.
                if ((ballPos.y + 0.5f) < _transform.position.y)
                {
                    if (isMaterialSet == false)
                    {
                        // The material is swapped only once per enable, and later frames just keep
                        // fading it.
                        isMaterialSet = true;
                        meshRenderer.material = matWithAlpha;
                    }

                    float duration = 0.3f;

                    // With t = deltaTime / 0.3, the fade covers about 5.6% of the remaining gap
                    // per frame at 60 fps, so it eases out; meanwhile the parent rises one world
                    // unit per second.
                    meshRenderer.material.color = Color.Lerp(meshRenderer.material.color, fadeOutColor, Time.deltaTime / duration);
                    meshParentTransform.Translate(PV.UP * Time.deltaTime / 1, Space.World);
                }
            }
        }

        public void SpringEffect()
        {
            // Each step runs 0.2 s and starts the next in OnComplete: scale 4.6 at y 0.145, then
            // 3.8 at 0.13, then 4 at 0.135, about 0.6 s in all.
            meshTransform.DOLocalMoveY(firstYPos, tweenDuration);
            meshTransform.DOScale(firstScale, tweenDuration).OnComplete(() =>
            {
                meshTransform.DOLocalMoveY(secondYPos, tweenDuration);
                meshTransform.DOScale(secondScale, tweenDuration).OnComplete(() =>
                {
                    meshTransform.DOLocalMoveY(thirdYPos, tweenDuration);
                    meshTransform.DOScale(thirdScale , tweenDuration);
                });
            });
        }
    }
}
