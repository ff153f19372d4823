using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BumbleUp
{
    /// <summary>
    /// This class holds the climber : a tap on the left or right half of the screen hops it one
    /// platform up, one step to that side, for a point. It picks up rubies, shields and power; a
    /// spike, blade, laser or moving obstacle ends the run unless power or a shield takes the hit.
    /// </summary>
    public class BumbleUpPlayer : MonoBehaviour
    {
        public static BumbleUpPlayer Instance;

        /// <summary>
        /// A shield takes the next hit
        /// </summary>
        public bool isInShieldMode;

        /// <summary>
        /// Hazards do no harm for powerDuration seconds
        /// </summary>
        public bool isInPowerMode;

        public float powerDuration = 5;

        /// <summary>
        /// Sideways step of a hop, up to maxX either side
        /// </summary>
        public float sideStep = 1;
        public float maxX = 2;

        public float jumpDuration = 0.25f;
        public float jumpHeight = 0.5f;

        public float gameOverDelay = 1;

        /// <summary>
        /// Its "jump" trigger plays the hop
        /// </summary>
        public Animator animator;

        /// <summary>
        /// Shown while in shield mode
        /// </summary>
        public GameObject shield;

        /// <summary>
        /// The "+1" over a collected ruby
        /// </summary>
        public BumbleUpRubyText rubyText;

        bool isJumping;
        bool isDead;

        void Awake()
        {
            Instance = this;
            // A new scene waits for its own play.
            BumbleUpGamePlay.isGameStarted = false;
        }

        void OnEnable()
        {
            GameEvents.OnGamePlay += OnGamePlay;
        }

        void OnDisable()
        {
            GameEvents.OnGamePlay -= OnGamePlay;
        }

        void OnGamePlay()
        {
            BumbleUpGamePlay.isGameStarted = true;
        }

        void Update()
        {
            if (!BumbleUpGamePlay.isGameStarted || isDead || isJumping || GlobalData.isInPause)
            {
                return;
            }

            if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
            {
                StartCoroutine(Hop(Input.mousePosition.x < Screen.width / 2f ? -1 : 1));
            }
        }

        IEnumerator Hop(int side)
        {
            isJumping = true;
            animator.SetTrigger("jump");
            Vector3 start = transform.localPosition;
            Vector3 end = start + BumbleUpPlatformManager.Instance.step;
            end.x = Mathf.Clamp(start.x + side * sideStep, -maxX, maxX);
            yield return StartCoroutine(BumbleUpJump.JumpTo(transform, start, end, jumpDuration, jumpHeight));
            isJumping = false;

            if (!isDead)
            {
                ScoreManager.UpdateScore(1);
                BumbleUpPlatformManager.Instance.NextPlatform();
            }
        }

        void OnTriggerEnter(Collider other)
        {
            if (isDead)
            {
                return;
            }

            int layer = other.gameObject.layer;
            if (layer == BumbleUpLayers.RUBY)
            {
                other.gameObject.SetActive(false);
                CurrencyManager.UpdateCurrency(1);
                rubyText.gameObject.SetActive(true);
            }
            else if (layer == BumbleUpLayers.SHIELD)
            {
                other.gameObject.SetActive(false);
                isInShieldMode = true;
                shield.SetActive(true);
            }
            else if (layer == BumbleUpLayers.POWER)
            {
                other.gameObject.SetActive(false);
                isInPowerMode = true;
                CancelInvoke("EndPowerMode");
                Invoke("EndPowerMode", powerDuration);
            }
            else if (layer == BumbleUpLayers.OBSTACLE || layer == BumbleUpLayers.PLATFORMOBSTACLE)
            {
                Hit();
            }
        }

        void EndPowerMode()
        {
            isInPowerMode = false;
        }

        void Hit()
        {
            if (isInPowerMode)
            {
                return;
            }

            if (isInShieldMode)
            {
                isInShieldMode = false;
                shield.SetActive(false);
                return;
            }

            isDead = true;
            BumbleUpGamePlay.isGameStarted = false;
            GameManager.GameOver(Scenes.BumbleUp, gameOverDelay);
        }
    }
}
