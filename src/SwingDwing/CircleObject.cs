/*
 * Drives the swinging saw. It launches the body with a sideways impulse and picks a random saw
 * look. Each frame it tracks the swing direction, drags the blade behind, and shows a star near
 * the bottom of the arc. Trigger messages forwarded by CircleCollider arrive as OnTriggerBegin and
 * OnTriggerEnd, which reroll gravityScale, count score and play sounds. In the tutorial, touching
 * the tuto object freezes the body and saves its gravity, and scoring restores it.
 */
using DG.Tweening;
using UnityEngine;

namespace SwingDwing
{
    public class CircleObject : MonoBehaviour {

        public static CircleObject Instance;

        public GameObject saw;
        public GameObject blade;
        public GameObject line;
        public Rigidbody2D circleBody;
        public GameObject star;
        public GameObject tutoObject;
        public GameObject point;

        /// <summary>
        /// Holds the body's z angle from the previous Update, compared with the current one to set
        /// rotateDir.
        /// </summary>
        float lastAngle;

        /// <summary>
        /// Set to -1 when the body's angle fell since the last frame, and to 1 otherwise, including
        /// when it is unchanged.
        /// </summary>
        public int rotateDir = 1;

        public bool isPaused;

        bool firstContact;

        public Color[] pointColor;
        public Color[] lineColor;

        void Awake()
        {
            Instance = this;
        }

        // Use this for initialization
        void Start ()
        {
            StartPlay();

            // Random sprite for object
            int sprIndex = Random.Range(0, SwingDwingStoreSprites.Instance.sawSprite.Length);

            // Spin is off by default and switched on only for sprites 0 and 3. sawLineSprite is
            // indexed in step with sawSprite, so it needs at least as many entries.
            saw.GetComponent<SwingDwingSimpleRotation>().enabled = false;
            if (sprIndex == 0 || sprIndex == 3)
            {
                saw.GetComponent<SwingDwingSimpleRotation>().enabled = true;
            }
            saw.GetComponent<SpriteRenderer>().sprite = SwingDwingStoreSprites.Instance.sawSprite[sprIndex];
            line.GetComponent<SpriteRenderer>().sprite = SwingDwingStoreSprites.Instance.sawLineSprite[sprIndex];

            // Random Color
            line.GetComponent<SpriteRenderer>().color = lineColor[CanvasBG.objIndex];
            point.GetComponent<SpriteRenderer>().color = pointColor[CanvasBG.objIndex];
        }

        public void StartPlay()
        {
            int directionRoll = Random.Range(0, 20);
            int dir;
            if(directionRoll >= 10)
            {
                dir = 1;
                // right
            }
            else
            {
                dir = -1;
                // left
            }

            // The push is always rightward. Scaling by mass makes the velocity change 25 units per
            // second whatever the mass.
            circleBody.AddForce(Vector2.right * 25f * circleBody.mass, ForceMode2D.Impulse);
        }

        /// <summary>
        /// Holds the body's gravityScale, saved when the tutorial pause starts. It is 1 until then.
        /// </summary>
        float oldGravity = 1f;
        // Update is called once per frame
        void Update ()
        {
            if (!GlobalData.isInGamePlay || isPaused)
                return;
            
            if (circleBody.transform.localEulerAngles.z < lastAngle)
            {
                rotateDir = -1;
            }
            else
            {
                rotateDir = 1;
            }
            lastAngle = circleBody.transform.localEulerAngles.z;

            // A factor of 0.01 makes the blade trail slowly, the short way round, toward the body's
            // angle plus 180 degrees, the opposite side.
            blade.transform.localEulerAngles = new Vector3(0, 0, Mathf.LerpAngle(blade.transform.localEulerAngles.z, circleBody.transform.localEulerAngles.z + 180f, 0.01f));

            // The star is handled only while its collider is enabled. It shows when the body angle
            // is strictly between 120 and 225 degrees: 180 shows it, while 230 or 90 hides it. It
            // pops in by scaling from zero to 0.2 over 0.06 seconds at a fixed spot below the
            // center.
            if (star.GetComponent<BoxCollider2D>().enabled)
            {
                
                if (circleBody.transform.localEulerAngles.z > 120f)
                {
                    if (circleBody.transform.localEulerAngles.z < 225f)
                    {
                        // The activeInHierarchy check keeps the pop-in from restarting on every
                        // frame the angle stays in range.
                        if (!star.activeInHierarchy && GlobalData.isInGamePlay && !GlobalData.isInTutorial && !SwingDwingPlayer.Instance.isDead)
                        {
                            star.SetActive(true);
                            star.transform.localPosition = new Vector3(0, -0.18f, 0);
                            star.transform.localScale = new Vector3(0, 0, 0);
                            star.transform.DOScale(new Vector3(0.2f, 0.2f, 1f), 0.06f);
                        }
                    }
                    else
                    {
                        star.SetActive(false);
                    }
                }
                else
                {
                    star.SetActive(false);
                }
            }

        }

        void OnTriggerBegin(Collider2D col)
        {
            SwingDwingTagManager manager = col.GetComponent<SwingDwingTagManager>();
            if(manager != null)
            {
                // Trigger Right 
                if(manager.tagType == Tags.Trigger)
                {
                    // Random fly dir
                    circleBody.gravityScale = Random.Range(6f - Mathf.Min(3f, ScoreManager.Score * 0.2f), 8f + Mathf.Min(3f, ScoreManager.Score * 0.2f));
         
                    // Tutorial to Increase gravity
                    if (GlobalData.isInTutorial)
                        tutoObject.SetActive(true);
                }
            }

            if (col.gameObject.name == "tuto")
            {
                // Only a tuto object below the body's center pauses the swing.
                if (col.transform.position.y < circleBody.transform.position.y)
                {
                    firstContact = true;
                    saw.GetComponent<SwingDwingSimpleRotation>().enabled = false;
                    if (firstContact)
                    {
                        isPaused = true;
                        oldGravity = circleBody.gravityScale;
                        // A static body stops moving, and its gravity stays saved in oldGravity.
                        circleBody.bodyType = RigidbodyType2D.Static;
                        InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(true);
                    }
                }
            }
        }
        void OnTriggerEnd(Collider2D col)
        {
            SwingDwingTagManager manager = col.GetComponent<SwingDwingTagManager>();
            if (manager == null)
                return;
            if (manager.tagType == Tags.Scorebox && !SwingDwingPlayer.Instance.isDead)
            {
                if (GlobalData.isInTutorial)
                {
                    // Puts back the gravity saved at the tutorial pause before it is scaled below.
                    circleBody.gravityScale = oldGravity;
                }

                // Score up
                circleBody.gravityScale = Random.Range(circleBody.gravityScale * .3f, circleBody.gravityScale * .9f);
                ScoreManager.UpdateScore(1);
                SoundManager.PlaySound(SwingDwingSoundClips.Instance.scoreCollect);
            }
            if (manager.tagType == Tags.Trigger)
            {
                // Sound whoosh
                SoundManager.PlaySound(SwingDwingSoundClips.Instance.whoosh);
            }
        }

    }
}
