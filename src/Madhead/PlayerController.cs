namespace Madhead
{
    using UnityEngine;

    /// <summary>
    /// The player figure: jumps to head the balls, wears the chosen kit and the helmet, and ends
    /// the run with its game-over animation.
    /// </summary>
    public class PlayerController : MonoBehaviour
    {
        /// <summary>
        /// The male and the female figure each carry one; MadHeadManager activates only the chosen
        /// one, whose Awake makes it the Instance.
        /// </summary>
        public static PlayerController Instance;

        public bool isAlive = true;
        public bool canJump;
        public bool hasJump;
        public bool isHelmetOn;

        public GameObject head;
        public GameObject torso;
        public GameObject helmet;
        public GameObject leftEye;
        public GameObject leftEyeball;
        public GameObject rightEyeball;
        public GameObject leftHand;
        public GameObject rightHand;
        public Transform legs;

        public SpriteRenderer mouth;
        public Sprite happyMouth;
        public Sprite normalMouth;

        void Awake()
        {
            Instance = this;
        }

        public void ChangeChar()
        {
            head.GetComponent<SpriteRenderer>().sprite = MadHeadStoreSprites.Instance.currentChar.head;
        }

        public void ChangeJersey()
        {
            torso.GetComponent<SpriteRenderer>().sprite = MadHeadStoreSprites.Instance.currentJersey.body;
        }

        public void GotHelmet()
        {
            isHelmetOn = true;
            helmet.SetActive(true);
        }

        /// <summary>
        /// The blast darkens the head; the ball then ends the run.
        /// </summary>
        public void DeathByBomb()
        {
            isAlive = false;
            head.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f, 1);
        }

        /// <summary>
        /// The ragdoll of ObjectManager.DeadAnim is the animation. Runs once: DeadAnim disables the
        /// Animator. Then the run ends: a level is failed, an endless round or the tutorial ends
        /// through MadHeadManager.
        /// </summary>
        public void PlayGameOverAnimation()
        {
            if (!GetComponent<Animator>().enabled)
            {
                return;
            }
            isAlive = false;
            ObjectManager.Instance.DeadAnim();

            if (LevelManager.IsInLevel)
            {
                LevelManager.LevelOver(false);
            }
            else
            {
                MadHeadManager.GameOverEvent();
            }
        }

        void OnCollisionEnter2D(Collision2D col)
        {
            // Back on the ground the player may jump again.
            if (col.collider.name == "ground")
            {
                canJump = true;
                hasJump = false;
            }
        }
    }
}
