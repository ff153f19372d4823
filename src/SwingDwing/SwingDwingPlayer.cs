using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SwingDwing
{
    /// <summary>
    /// The player under the swing: shows the chosen character, jumps over the saw on a tap, takes
    /// the star and dies on the saw. In the tutorial the tap also sets the stopped swing going.
    /// </summary>
    public class SwingDwingPlayer : MonoBehaviour {

        public static SwingDwingPlayer Instance;

        /// <summary>
        /// One per store character, by item index; ChangeChar picks the selected one.
        /// </summary>
        public SwingDwingCharacter[] characters;
        public SwingDwingCharacter character;

        public float jumpHeight = 2f;
        public float jumpTime = 0.6f;

        public bool isDead;

        bool isJumping;

        void Awake()
        {
            Instance = this;
        }

        public void ChangeChar()
        {
            character = characters[PurchaseManager.GetSelectedItemIndex()];
        }

        void Update()
        {
            if (!Input.GetMouseButtonDown(0) || !GlobalData.isInGamePlay || GlobalData.isInPause || isDead || EventSystem.current.IsPointerOverGameObject())
                return;

            // The tutorial stop ends with this tap: the swing falls on from where it stopped and the
            // stop stays off until the next pass of the trigger.
            CircleObject circle = CircleObject.Instance;
            if (circle != null && circle.isPaused)
            {
                circle.isPaused = false;
                circle.circleBody.bodyType = RigidbodyType2D.Dynamic;
                circle.tutoObject.SetActive(false);
                InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(false);
            }
            Jump();
        }

        void Jump()
        {
            if (isJumping)
                return;
            isJumping = true;
            transform.DOLocalMoveY(transform.localPosition.y + jumpHeight, jumpTime / 2f).SetEase(Ease.OutQuad).SetLoops(2, LoopType.Yoyo).OnComplete(() => isJumping = false);
        }

        void OnTriggerEnter2D(Collider2D col)
        {
            SwingDwingTagManager manager = col.GetComponent<SwingDwingTagManager>();
            if (manager == null || isDead || !GlobalData.isInGamePlay)
                return;

            if (manager.tagType == Tags.Star)
            {
                // The star's collider goes off with it, so CircleObject shows no other star this round.
                col.enabled = false;
                col.gameObject.SetActive(false);
                CurrencyManager.UpdateCurrency(1);
            }
            else if (manager.tagType == Tags.Circle)
            {
                isDead = true;
                character.gameObject.SetActive(false);
                SwingDwingManager.Instance.PlayerDied(transform);
            }
        }
    }
}
