/*
 * Controls one ring slice: its lit or default mesh, a slide out along local z to -1.8 and back to
 * 0, a small bounce and a tipping fall, each done with DOTween tweens on child transforms.
 * RingleSliceManager supplies the theme meshes and decides which slices slide. previousSlice and
 * nextSlice link the slice to its neighbours for the last-slice check in HighLight. OnEnable puts
 * the slice back to its resting state, and OnDisable kills its stored tweens.
 */
using UnityEngine;
using DG.Tweening;

namespace Ringle
{
    public class RingleSlice : MonoBehaviour
    {
        public RingleSlice previousSlice;
        public RingleSlice nextSlice;

        public SlicePosition slicePosition;

        public Transform _transform;
        public Transform components;
        public Transform meshHolderTransform;

        public MeshFilter meshFilter;
        public MeshRenderer meshRenderer;

        public bool isHighlighted = false;
        public bool isToRotateAndFall = false;
        public bool isItLastSlice = false;
        public int count;


        public bool isOutSide = false;


        //rotate and fall variables
        const float rotationAngle = -30f;
        Quaternion fallTargetRotation;



        Tween slideIn, slideOut, bounce, fall, rotate;

        /// <summary>
        /// Resets the pose, flags and mesh each time the object is enabled, so a slice that slid
        /// out or fell comes back unlit, in place and upright.
        /// </summary>
        void OnEnable()
        {
            components.localRotation = PV.QUATERNION_IDENTITY;
            components.localPosition = PV.V_0_0_0;

            isToRotateAndFall = false;
            isHighlighted = false;
            isOutSide = false;

            fallTargetRotation = Quaternion.AngleAxis(rotationAngle, PV.RIGHT);
            meshHolderTransform.localPosition = PV.V_0_0_0;

            // The manager may not have run Awake yet; in that case Start sets the default mesh.
            if (RingleSliceManager.instance != null)
                meshFilter.mesh = RingleSliceManager.instance.GetSliceMeshDefault();
        }

        void OnDisable()
        {
            slideIn.Kill();
            slideOut.Kill();
            bounce.Kill();
            fall.Kill();
            rotate.Kill();
        }

        void Start()
        {
            meshFilter.mesh = RingleSliceManager.instance.GetSliceMeshDefault();
        }

        public void SlideIn()
        {
            // Only a slice that is out slides back, and it loses its highlight and lit mesh as it
            // goes.
            if (isOutSide)
            {
                isHighlighted = false;
                isOutSide = false;
                meshFilter.mesh = RingleSliceManager.instance.GetSliceMeshDefault();
                slideIn = components.DOLocalMoveZ(0f, 0.2f).SetEase(Ease.OutBack);
            }
        }

        public void SlideOut()
        {
            // Needs a lit slice that is still in and the game not paused; it also clears the
            // manager's isFirstFall flag.
            if (!isOutSide && isHighlighted && !GlobalData.isInPause)
            {
                RingleSliceManager.instance.isFirstFall = false;
                isOutSide = true;
                meshFilter.mesh = RingleSliceManager.instance.GetSliceMeshLight();
                slideOut = components.DOLocalMoveZ(-1.8f, 0.2f).SetEase(Ease.OutBack);
            }
        }

        public void Bounce()
        {
            // Dips the mesh holder 0.1 down over 0.08 s, then a second tween brings it back to 0
            // over 0.1 s.
            bounce = meshHolderTransform.DOLocalMoveY(-0.1f, 0.08f).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                meshHolderTransform.DOLocalMoveY(0, 0.1f).SetEase(Ease.OutBack);
            });
        }

        public void RotateAndFall()
        {
            isToRotateAndFall = true;

            // Tips the slice to fallTargetRotation and drops it 3 units from its current local y
            // over 0.9 seconds.
            rotate = components.DOLocalRotate(fallTargetRotation.eulerAngles, 0.9f);
            fall = components.DOLocalMoveY(components.localPosition.y - 3f, 0.9f).SetEase(Ease.InCubic);
        }

        public void HighLight()
        {
            isHighlighted = true;
            meshFilter.mesh = RingleSliceManager.instance.GetSliceMeshLight();

            if (RingleGameManager.Instance.isLevelTargetFulfill)
            {
                // Once the level target is met, a lit slice whose neighbours are both unlit
                // becomes the last slice and is pushed out on its own. isOutSide is cleared first
                // so SlideOut's guard passes. Both neighbour links must be set.
                if (!previousSlice.isHighlighted && !nextSlice.isHighlighted)
                {
                    isItLastSlice = true;
                    isOutSide = false;
                    SlideOut();
                }
            }
        }
    }
}
