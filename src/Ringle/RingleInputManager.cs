/*
 * Turns a tap during gameplay into a slide of the slice under it, by raycasting from the tap point
 * along the camera's forward axis into the given layer. It also shows a tap hint when gameplay
 * starts and hides it on the first tap. Input is ignored outside gameplay, during the tutorial and
 * during a boost.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleInputManager : MonoBehaviour
    {
        public static RingleInputManager instance;

        public GameObject taptap;
        public LayerMask layer;
        public Camera cam;
        private Vector3 touchPos;
        private RaycastHit hit;
        private RingleSliceCollider sliceCollider;
        private bool isTapTapEnabled;

        private void OnEnable()
        {
            taptap.SetActive(false);
            // Subscribed here and removed in OnDisable, so a disabled object gets no OnGamePlay
            // calls.
            GameEvents.OnGamePlay += OnGamePlay;
        }

        private void OnDisable()
        {
            GameEvents.OnGamePlay -= OnGamePlay;
        }

        private void OnGamePlay()
        {
            if (!GlobalData.isInTutorial)
            {
                taptap.SetActive(true);
                isTapTapEnabled = true;
            }

            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL || GameManager.GamePlayType == GAMEPLAY_TYPE.DAILY)
            {
                isTapTapEnabled = true;
            }
        }

        private void Awake()
        {
            instance = (instance == null) ? this : instance;
        }

        private void Update()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver || GlobalData.isInTutorial) { return; }
            if (RinglePlayerManager.instance.isBoosting) { return; }

            TakeInput();
        }

        private void TakeInput()
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (isTapTapEnabled)
                {
                    isTapTapEnabled = false;
                    taptap.SetActive(false);
                }
                touchPos = cam.ScreenToWorldPoint(Input.mousePosition);

                // The ray reaches at most 12 units. The hit field is overwritten on each call, so
                // a miss leaves its collider null and the method returns just below.
                Physics.Raycast(touchPos, cam.transform.forward, out hit, 12, layer);

                if (hit.collider == null) { return; }

                sliceCollider = hit.collider.gameObject.GetComponent<RingleSliceCollider>();

                RingleSliceManager.instance.Slide(sliceCollider.slice);
            }
        }
    }
}
