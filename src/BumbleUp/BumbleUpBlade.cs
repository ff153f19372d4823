using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This class is to controll blade movement and rotation
    /// </summary>
    public class BumbleUpBlade : MonoBehaviour
    {
        /// <summary>
        /// Where the blade moves
        /// </summary>
        public Transform bladeMoveTransform;

        /// <summary>
        /// x of the sweep : maxX toward the right, -maxX toward the left
        /// </summary>
        float sweepX;

        /// <summary>
        /// The sweep, covered in moveDuration seconds
        /// </summary>
        Vector3 sweep;

        /// <summary>
        /// Which axis the blade mesh has to retate
        /// </summary>
        public Transform bladeRotateTransform;

        /// <summary>
        /// The speed of the movement
        /// </summary>
        float moveDuration = 1;

        /// <summary>
        /// How far it has to go
        /// </summary>
        float maxX = 2;

        /// <summary>
        /// The rotation speed
        /// </summary>
        float rotationSpeed = 600;

        /// <summary>
        /// This method is called when the current instance is enabled
        /// </summary>
        void OnEnable()
        {
            // Each blade that appears restarts the shared blade sound.
            SoundManager.Instance.PlaySound(BubmleUpSoundClips.Instance.blade);
           
        }

        /// <summary>
        /// This method is called when the current instance is disabled
        /// </summary>
        void OnDisable()
        {
            // There is one shared source, so disabling any blade stops the sound for all of them.
            if(BubmleUpSoundClips.Instance.blade!=null){
                BubmleUpSoundClips.Instance.blade.Stop();
            }
        }

        /// <summary>
        /// This method is called at first frame
        /// </summary>
        void Start()
        {
            // Begins by moving toward +maxX. Start runs only once, so a reused blade continues
            // from where it was.
            sweepX = maxX;
            sweep = PV.V_0_0_0;
        }

        /// <summary>
        /// This method is called in every frame , It helps to move the mesh
        /// </summary>
        void Update()
        {
            sweep.x = sweepX;
            // Moves at maxX / moveDuration units per second, i.e. 2 units/s, which is 2 s per
            // sweep from -2 to 2.
            bladeMoveTransform.localPosition += sweep * (Time.deltaTime / moveDuration);
            // Direction flips only after the edge is crossed. Position is not clamped, so it can
            // overshoot by one frame's step.
            if (bladeMoveTransform.localPosition.x >= maxX)
            {
                sweepX = -maxX;
            }

            if (bladeMoveTransform.localPosition.x <= -maxX)
            {
                sweepX = maxX;
            }

            // 600 per second, scaled by frame time.
            bladeRotateTransform.Rotate(PV.RIGHT * rotationSpeed * Time.deltaTime);
        }

        /// <summary>
        /// This method is called in every frame after all update method is called
        /// </summary>
        void LateUpdate()
        {
            // On game over the sound is stopped even if the blade stays active.
            if (GlobalData.isInGameOver && BubmleUpSoundClips.Instance.blade.isPlaying)
            {
                BubmleUpSoundClips.Instance.blade.Stop();
            }
        }

    }
}
