/*
 * Spawns each round's ball or bomb, launches it with physics, places a star or helmet pickup on
 * the side the ball comes from, turns taps into player jumps, and breaks the player apart on death
 * before the scene is reloaded. OnLevelStart reads per-level quotas of special items. Again then
 * spaces those specials between plain balls through CalculateSpawnType, which consumes the quotas.
 * Each Again run picks a launch and target height with RandomizeSEPoints, spawns the item into
 * spawnedItem and currentObject, and flips ballPoint so the next item can come from the other
 * side. StartAgain decides whether the next step is another spawn or a scene restart.
 */
namespace Madhead
{
    using UnityEngine;
    using Random = UnityEngine.Random;
    using DG.Tweening;
    using System;
    using System.Collections;
    using DG.Tweening.Core.Easing;

    // Data Type  / Name  eg.public float health;
    // Method / Function  eg. Calc() / Start() / Update() / OnClick()
    public class ObjectManager : MonoBehaviour
    {
        #region Public Variables

        /// <summary>
        /// Set in Awake, so other scripts can reach this component only once Awake has run.
        /// </summary>
        public static ObjectManager Instance;
        public GameMode gameMode;

        public GameObject item1;
        public GameObject bomb;
        public GameObject bombExplode;
        public GameObject letterParticle;
        /// <summary>
        /// Launch position of the next item: taken from item1 in Start, rewritten by
        /// RandomizeSEPoints each round, then copied to the spawned item's localPosition.
        /// </summary>
        public Vector3 initPos;
        public Transform startPoint;
        public Transform endPoint;
        public Transform control;
        /// <summary>
        /// The sign of this transform's localScale.x picks the side: negative means the item is
        /// marked isLeft = -1 and pickups go to negative x. Again flips it at its end.
        /// </summary>
        public Transform ballPoint;
        public Transform leftSideBorder;
        public Transform rightSideBorder;
        /// <summary>
        /// When true, Again flips ballPoint with a 50% chance after each spawn; below a score of 3
        /// it flips every time regardless.
        /// </summary>
        public bool isRandom;
        public Transform star;
        public GameObject helmetIcon;

        public GameObject starUI;

        public GameObject leftEdge;
        public GameObject rightEdge;

        [HideInInspector]
        public bool scoreThis;
        [HideInInspector]
        public bool isDead;
        /// <summary>
        /// Set between the start and the second wait of Again, so a second Again started in that
        /// window returns at once instead of spawning an extra item.
        /// </summary>
        bool isLocked;

        /// <summary>
        /// The most recently spawned item; Update unpauses it on a jump and reads its isLeft to
        /// choose the head animation.
        /// </summary>
        public Transform currentObject;

        [HideInInspector]
        public int combo;

        public Transform leftGoal;
        public Transform rightGoal;

        public GameObject taphand;
        public GameObject donttap;
        public GameObject ground;
        public GameObject starview;

        public GameObject bonusObject;
        /// <summary>
        /// Set to letterArr by Init after the first frame ends.
        /// </summary>
        [HideInInspector]
        public static string collected;

        /// <summary>
        /// Outside levels, a true value forces the next spawn to be a ball. It is set only when a
        /// bomb spawns below score 40, so two bombs can follow each other only from score 40 on.
        /// </summary>
        bool wasLastBomb;

        /// <summary>
        /// Set to true with a 5% chance on rounds that place no pickup while letters remain in the
        /// "Collect" pref; this file's code never sets it back to false.
        /// </summary>
        bool bombFound;

        

        #endregion
        #region Private Variables
        /// <summary>
        /// Default value written to the "Collect" pref in Start and copied into collected by Init.
        /// </summary>
        private string letterArr = "GOAL";

        public static bool wasHighScoreAchieved; //static to be used in outro screencontroller.
        public static bool isAngry;

        /// <summary>
        /// Becomes true 10 seconds after SpawnStars starts a bonus round; from then on StartAgain
        /// restarts the scene instead of spawning.
        /// </summary>
        bool bonusTimerEnd;

        /// <summary>
        /// Keeps StartAgain from starting DelayRestartScene more than once.
        /// </summary>
        bool inRestart;

        /// <summary>
        /// Score at which the last random helmet appeared. Another random helmet needs a score more
        /// than 10 above it.
        /// </summary>
        int lastHelmetScore;

        #endregion

        GameObject spawnedItem;
        int levelScore;
        int levelBoom;
        int levelShiled;
        int levelBlink;
        int levelSlow;
        /// <summary>
        /// 0 means a plain ball; 1 to 4 match the constants below. Written by CalculateSpawnType or
        /// Again and read later in the same Again run.
        /// </summary>
        int SpawnType;
        int BOOM = 1;
        int SHIELD = 2;
        int BLINK = 3;
        int SLOW = 4;

        /// <summary>
        /// Specials still to hand out in the current level. Each CalculateSpawnType call lowers it
        /// by one, whether or not a quota was consumed.
        /// </summary>
        int totalComponents;
        /// <summary>
        /// Number of ball counts between specials, for example levelScore 20 with 4 specials gives
        /// 5. It is compared to ballsSinceSpecial in Again.
        /// </summary>
        int estimatePointToSpawnComponent;   
        int ballsSinceSpecial;         


        /// <summary>
        /// OnLevelStart is subscribed while enabled and removed on disable, so a disabled manager
        /// does not reset quotas.
        /// </summary>
        private void OnEnable()
        {
            GameEvents.OnLevelStart += OnLevelStart;
        }
        private void OnDisable()
        {
            GameEvents.OnLevelStart -= OnLevelStart;
        }
        private void OnLevelStart(LevelInfo levelinfo)
        {
            // Quotas are read from the current level type's table for the current level number.
            string levelType = LevelManager.CurrentLevelType == LevelType.Medium ? MadHeadLevelManager.Instance.MEDIUM_LEVEL
                : LevelManager.CurrentLevelType == LevelType.Hard ? MadHeadLevelManager.Instance.HARD_LEVEL : MadHeadLevelManager.Instance.EASY_LEVEL;
            levelScore = MadHeadLevelManager.Instance.GetLevelScore(levelType, LevelManager.CurrentLevelNumber);
            levelBoom = MadHeadLevelManager.Instance.GetLevelBoom(levelType, LevelManager.CurrentLevelNumber);
            levelBlink = MadHeadLevelManager.Instance.GetLevelBlink(levelType, LevelManager.CurrentLevelNumber);
            levelSlow = MadHeadLevelManager.Instance.GetLevelslow(levelType, LevelManager.CurrentLevelNumber);
            levelShiled = MadHeadLevelManager.Instance.GetLevelShield(levelType, LevelManager.CurrentLevelNumber);

            // Sum of the four quotas, used both for spacing and as the count CalculateSpawnType
            // works down.
            totalComponents = levelBoom + levelSlow + levelBlink + levelShiled;

            if (totalComponents > 1)
            {
                // levelScore and totalComponents are ints, so the division already truncates; for
                // example 20 / 3 gives 6 before FloorToInt.
                estimatePointToSpawnComponent = Mathf.FloorToInt( levelScore / totalComponents);
            }
            else if(totalComponents == 1)
            {
                // With one special it arrives about mid-level, for example levelScore 20 gives 10.
                // With no specials the spacing keeps its previous value.
                estimatePointToSpawnComponent = levelScore/2;
            }
            

            print("  levelShiled =  " + levelShiled);
            print("   levelBlink =  " + levelBlink);
            print("   levelSlow  =  " + levelSlow);
            print("   levelBoom =  " + levelBoom);

        }



        private void Awake()
        {
            // Assigned in Awake so Instance exists before any Start, including this object's own.
            Instance = this;
        }

        // Use this for initialization      
        void Start()
        {
            gameMode = GameMode.Normal;
            // The template item's own position is the launch point until the first
            // RandomizeSEPoints call replaces it.
            initPos = item1.transform.localPosition;
            item1.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            // Seeds the letter pref only when it is empty and GOAL_FOUND is not 1, so letters
            // collected in earlier sessions are not restored.
            if (PlayerPrefs.GetString("Collect").Length <= 0 && PlayerPrefs.GetInt("GOAL_FOUND") != 1)
            {
                PlayerPrefs.SetString("Collect", letterArr);
            }

            // Init waits until the end of the first frame before filling collected.
            StartCoroutine(Init());


        }

        IEnumerator BonusRoundStart()
        {
            // Bonus round length: after 10 seconds bonusTimerEnd switches StartAgain to restarting
            // the scene.
            yield return new WaitForSeconds(10);
            bonusTimerEnd = true;
        }

        public void SpawnStars()
        {
            // Only bonus mode spawns stars here; in other modes the call does nothing.
            if (gameMode == GameMode.Bonus)
            {
                StartCoroutine(BonusRoundStart());

                // Forty clones of the star template share its parent and name. Each is placed at a
                // random x between the two edge objects and a y of 3.5 to 7.5, at a quarter scale.
                for (int i = 0; i < 40; i++)
                {

                    GameObject spawnedStar = Instantiate(star.gameObject, star.parent);
                    spawnedStar.gameObject.SetActive(true);
                    spawnedStar.name = star.name;
                    spawnedStar.transform.localScale = new Vector3(0.25f, 0.25f, 1);
                    spawnedStar.GetComponent<ZoomInOut>().Spawn(new Vector3(UnityEngine.Random.Range(leftEdge.transform.position.x, rightEdge.transform.position.x), UnityEngine.Random.Range(3.5f, 7.5f), 1), 0.25f);

                }

            }
        }

        IEnumerator Init()
        {
            yield return new WaitForEndOfFrame();

            // Filled after the first frame, so code that reads collected during that frame still
            // sees its earlier value.
            collected = letterArr;
        }



        #region Public Functions



        IEnumerator DelayRestartScene()
        {
            // Flag is raised before the wait, so repeated StartAgain calls during the one-second
            // delay cannot queue a second restart.
            inRestart = true;
            yield return new WaitForSeconds(1);

            Restart();
        }


        /// <summary>
        /// Called to move to the next round: after the bonus timer it restarts the scene once,
        /// otherwise it runs Again with the given delay.
        /// </summary>
        public void StartAgain(float delay)
        {
            if (bonusTimerEnd)
            {
                if (!inRestart)
                {
                    StartCoroutine(DelayRestartScene());
                }
            }
            else
            {
                StartCoroutine(Again(delay));
            }
        }

        /// <summary>
        /// The delay is split into two waits, 0.6 and 0.5 of its value; for example a delay of 1
        /// waits 0.6 s before picking launch points and 0.5 s more before spawning.
        /// </summary>
        public IEnumerator Again(float delay = 1f)
        {

            // Returns without locking when another run holds the lock or the player is dead.
            if (isLocked || !PlayerController.Instance.isAlive)
            {
                yield break;
            }
            // The lock is released after the second wait, before the item is spawned.
            isLocked = true;

            // The player can die during each wait, so liveness is checked again after every wait.
            yield return new WaitForSeconds(delay * 0.6f);

            if (!PlayerController.Instance.isAlive)
            {
                yield break;
            }

            // Spawn Items

            int randomBomb = -1;

            // A value of -1 means no bomb. After score 5 outside the tutorial the roll is 0 to 99,
            // and values 0 to 20 mean a bomb: 21 in 100.
            if (ScoreManager.Score > 5 && !GlobalData.isInTutorial)
            {
                randomBomb = UnityEngine.Random.Range(0, 100);
            }

            // In the tutorial the roll is 0, 31 or 62, and only 0 falls in the bomb range, so one
            // round in three spawns a bomb.
            if (ScoreManager.Score > 0 && GlobalData.isInTutorial)
            {
                randomBomb = UnityEngine.Random.Range(0, 3) * 31;
            }

            // A roll in the bomb range forces launch case 3 even inside levels, where the roll
            // does not decide bombs.
            RandomizeSEPoints(randomBomb);

            yield return new WaitForSeconds(delay * 0.5f);

            isLocked = false;

            if (!PlayerController.Instance.isAlive)
            {
                yield break;
            }

            if (LevelManager.IsInLevel)
            {
                // ballsSinceSpecial counts plain balls since the last special. It is reset to 0 on
                // a special and then incremented below, so it restarts at 1.
                if(ballsSinceSpecial == estimatePointToSpawnComponent)
                {
                    // When the counter reaches the spacing a special is drawn; BOOM spawns a bomb,
                    // and every other type, including 0 when no specials remain, spawns a ball.
                    CalculateSpawnType();
                    print("spawn type :" + SpawnType);
                    if (SpawnType == BOOM)
                    {
                        spawnedItem = Instantiate(bomb, bomb.transform.position, bomb.transform.rotation);
                        spawnedItem.GetComponent<Items>().isBomb = true;
                        spawnedItem.GetComponent<CircleCollider2D>().isTrigger = true;
                        print("boom");
                    }
                    else
                    {
                        spawnedItem = Instantiate(item1, item1.transform.position, item1.transform.rotation);
                        spawnedItem.GetComponent<Items>().isBomb = false;
                        spawnedItem.GetComponent<CircleCollider2D>().isTrigger = false;
                        wasLastBomb = false;
                    }
                    // Reset after a special. With a spacing of 5 the first special comes after
                    // counts 0 to 4, and later ones after counts 1 to 4.
                    ballsSinceSpecial = 0;
                }
                else
                {
                    SpawnType = 0;
                    spawnedItem = Instantiate(item1, item1.transform.position, item1.transform.rotation);
                    spawnedItem.GetComponent<Items>().isBomb = false;
                    spawnedItem.GetComponent<CircleCollider2D>().isTrigger = false;
                }
                ballsSinceSpecial++;
            }
            else if (randomBomb < 0 || randomBomb > 20 || wasLastBomb || gameMode == GameMode.Bonus)
            {
                // Outside levels a ball spawns when the roll is outside 0 to 20, the previous item
                // was a bomb, or the game is in bonus mode.
                spawnedItem = Instantiate(item1, item1.transform.position, item1.transform.rotation);
                spawnedItem.GetComponent<Items>().isBomb = false;
                spawnedItem.GetComponent<CircleCollider2D>().isTrigger = false;
                wasLastBomb = false;
            }
            else
            {
                // Bombs use a trigger collider while balls use a solid one.
                spawnedItem = Instantiate(bomb, bomb.transform.position, bomb.transform.rotation);
                spawnedItem.GetComponent<Items>().isBomb = true;
                spawnedItem.GetComponent<CircleCollider2D>().isTrigger = true;
                // Below score 40 a bomb forces the next item to be a ball through wasLastBomb.
                if (ScoreManager.Score < 40)
                {
                    wasLastBomb = true;
                }


            }

            spawnedItem.transform.localPosition = initPos;
            spawnedItem.GetComponent<Items>().canHit = false;

            // scoreBoost grows with score and caps at 0.40 to 0.70. Score 0 gives 0.35 for both bounds.
            // Score 30 gives a range of 40 to 56, so 0.40 to 0.56. At score 50 or more the range
            // is 0.40 to 0.70, so gravityScale is 1.4 to 1.7.
            float scoreBoost = Random.Range(Mathf.Min((ScoreManager.Score + 50) * .7f, 40), Mathf.Min((ScoreManager.Score + 50) * .7f, 70));
            scoreBoost = scoreBoost / 100;

            float extra = 0;

            // Bombs drop the score-based boost, so their gravityScale is exactly 1 and their
            // launch force multiplier is a flat 50.
            if (spawnedItem.GetComponent<Items>().isBomb)
            {
                extra = 0;
                scoreBoost = 0;
            }

            spawnedItem.GetComponent<Rigidbody2D>().gravityScale = 1f + scoreBoost;
            spawnedItem.GetComponent<Rigidbody2D>().mass = 1;
            spawnedItem.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            spawnedItem.GetComponent<Rigidbody2D>().isKinematic = true;
            // Spin is 400 to 499 degrees per second with its sign opposite to ballPoint's scale,
            // so items from the two sides spin in opposite directions.
            spawnedItem.GetComponent<Rigidbody2D>().angularVelocity =
                (Random.Range(400, 500) * ballPoint.transform.localScale.x) * -1;
            spawnedItem.GetComponent<Rigidbody2D>().isKinematic = false;


            currentObject = spawnedItem.transform;
            spawnedItem.GetComponent<Items>().perfecthead = false;

            if (!spawnedItem.GetComponent<Items>().isBomb)
            {
                if (LevelManager.IsInLevel)
                {
                    // Blink and slow specials use half gravity and a smaller force multiplier of
                    // 30 plus the boost term, giving a slower, higher arc than the 50 used for
                    // plain balls.
                    if(SpawnType == BLINK)
                    {
                        spawnedItem.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
                        spawnedItem.GetComponent<Rigidbody2D>().AddForce(new Vector2(endPoint.transform.position.x - initPos.x,
                            endPoint.transform.position.y - initPos.y) * (30f + (scoreBoost * 19) + extra));
                        // Blink fades the item's first child sprite to transparent over 0.45 s
                        // after 0.1 s and yoyos back and forth without end.
                        spawnedItem.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0.0f, 0.45f).SetDelay(0.1f).SetLoops(-1, LoopType.Yoyo);
                        print("blink");
                        
                    }
                    else if(SpawnType == SLOW)
                    {
                        spawnedItem.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
                        spawnedItem.GetComponent<Rigidbody2D>().AddForce(new Vector2(endPoint.transform.position.x - initPos.x,
                           endPoint.transform.position.y - initPos.y) * (30f + (scoreBoost * 19) + extra));
                        print("slow");
                    }
                    else
                    {
                        // The force points from the launch point toward endPoint and scales with
                        // scoreBoost. For example, scoreBoost 0.5 gives 50 + 9.5 = 59.5.
                        spawnedItem.GetComponent<Rigidbody2D>().AddForce(new Vector2(endPoint.transform.position.x - initPos.x,
                       endPoint.transform.position.y - initPos.y) * (50f + (scoreBoost * 19) + extra));
                    }
                   
                }
                else if (UnityEngine.Random.Range(1, 9) > 7)
                {
                    // Outside levels the roll is 1 to 8, so only 8 passes: a 1 in 8 chance of a
                    // slow arc.
                    spawnedItem.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
                    spawnedItem.GetComponent<Rigidbody2D>().AddForce(new Vector2(endPoint.transform.position.x - initPos.x,
                        endPoint.transform.position.y - initPos.y) * (30f + (scoreBoost * 19) + extra));
                }
                else if (UnityEngine.Random.Range(1, 9) < 2)
                {
                    // A second roll of 1 to 8 passes only on 1, so about 7 in 64 balls get the
                    // blinking slow arc and the rest the normal launch.
                    spawnedItem.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
                    spawnedItem.GetComponent<Rigidbody2D>().AddForce(new Vector2(endPoint.transform.position.x - initPos.x,
                        endPoint.transform.position.y - initPos.y) * (30f + (scoreBoost * 19) + extra));
                    spawnedItem.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0.0f, 0.45f).SetDelay(0.1f).SetLoops(-1, LoopType.Yoyo);
                }
                else
                {
                    spawnedItem.GetComponent<Rigidbody2D>().AddForce(new Vector2(endPoint.transform.position.x - initPos.x,
                    endPoint.transform.position.y - initPos.y) * (50f + (scoreBoost * 19) + extra));
                }
            }
            else
            {
                // Bombs always launch with the normal multiplier of 50, since their scoreBoost is
                // zero.
                spawnedItem.GetComponent<Rigidbody2D>().AddForce(new Vector2(endPoint.transform.position.x - initPos.x,
                        endPoint.transform.position.y - initPos.y) * (50f + (scoreBoost * 19) + extra));
            }


            // Both side borders are switched on here; the branches below then disable the one on
            // the far side.
            Instance.leftSideBorder.gameObject.SetActive(true);
            Instance.rightSideBorder.gameObject.SetActive(true);

            // The shared star and helmet are moved far off-screen first, so a pickup from the
            // previous round does not stay where it was when this round places none.
            star.position = new Vector3(-1000, -1000, 1);
            helmetIcon.transform.position = new Vector3(-1000, -1000, 1);
            // Left side: the item is marked -1 and pickups are placed at x from 0 to -6 and y from
            // 4 to 7.
            if (ballPoint.transform.localScale.x < 0)
            {
                spawnedItem.GetComponent<Items>().isLeft = -1;
                if (gameMode == GameMode.Normal)
                {
                    if (!GlobalData.isInTutorial && !spawnedItem.GetComponent<Items>().isBomb)
                    {
                        if (LevelManager.IsInLevel)
                        {
                            // On the left in a level, a shield special shows the helmet and any
                            // other ball shows a star.
                            if (SpawnType == SHIELD)
                            {
                                helmetIcon.transform.localPosition = new Vector3(
                                   -UnityEngine.Random.Range(0f, 6f), UnityEngine.Random.Range(4f, 7f), 1);
                                helmetIcon.SetActive(true);
                                print("shield");
                            }
                            else
                            {
                                star.gameObject.SetActive(true);
                                star.GetComponent<ZoomInOut>().Spawn(new Vector3(
                               -UnityEngine.Random.Range(0f, 6f), UnityEngine.Random.Range(4f, 7f), 1), 0.35f);
                            }
                           
                        }
                        else if (UnityEngine.Random.Range(0, 10) < 5)
                        {
                            // The helmet needs no helmet on, a roll of 0 to 20 out of 100, and a
                            // score more than 10 above lastHelmetScore. If the first two pass but
                            // the score check fails, neither pickup appears; for example, with
                            // lastHelmetScore 12, score 22 fails and 23 passes.
                            if (!PlayerController.Instance.isHelmetOn && UnityEngine.Random.Range(0, 100) <= 20)
                            {
                                if (ScoreManager.Score > lastHelmetScore + 10)
                                {
                                    lastHelmetScore = ScoreManager.Score;
                                    helmetIcon.transform.localPosition = new Vector3(
                                       -UnityEngine.Random.Range(0f, 6f), UnityEngine.Random.Range(4f, 7f), 1);
                                    helmetIcon.SetActive(true);
                                    print("Shield from Random");
                                }
                            }
                            else
                            {
                                star.gameObject.SetActive(true);
                                star.GetComponent<ZoomInOut>().Spawn(new Vector3(
                               -UnityEngine.Random.Range(0f, 6f), UnityEngine.Random.Range(4f, 7f), 1), 0.35f);
                            }
                        }
                        else
                        {
                            string remainingLetters = PlayerPrefs.GetString("Collect");

                            // On rounds with no pickup, bombFound is set with a 5% chance, but
                            // only while the "Collect" pref still holds letters.
                            if (remainingLetters.Length > 0 && UnityEngine.Random.Range(0, 100) < 5 && !bombFound)
                            {
                                bombFound = true;
                            }
                        }
                    }

                    // In normal mode the border on the item's own side is solid and the opposite
                    // border is a disabled trigger; in bonus mode both are triggers.
                    leftSideBorder.GetComponent<BoxCollider2D>().isTrigger = false;
                }
                else if (gameMode == GameMode.Bonus)
                {

                    leftSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                }
                rightSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                rightSideBorder.GetComponent<BoxCollider2D>().enabled = false;


            }
            else
            {
                // Right side mirrors the left branch with positive x for pickups.
                spawnedItem.GetComponent<Items>().isLeft = 1;
                if (gameMode == GameMode.Normal)
                {
                    if (!GlobalData.isInTutorial && !spawnedItem.GetComponent<Items>().isBomb)
                    {
                        // Here only a shield special bypasses the random roll; other level balls
                        // on the right go through the same 50% star or helmet roll as outside
                        // levels.
                        if (LevelManager.IsInLevel && SpawnType == SHIELD)
                        {
                            helmetIcon.SetActive(true);
                            helmetIcon.transform.localPosition = new Vector3(
                                UnityEngine.Random.Range(0f, 6f), UnityEngine.Random.Range(4f, 7f), 1);
                        }
                        else if (UnityEngine.Random.Range(0, 10) < 5)
                        {
                            if (!PlayerController.Instance.isHelmetOn && UnityEngine.Random.Range(0, 100) <= 20)
                            {
                                if (ScoreManager.Score > lastHelmetScore + 10)
                                {
                                    lastHelmetScore = ScoreManager.Score;
                                    helmetIcon.SetActive(true);
                                    helmetIcon.transform.localPosition = new Vector3(
                                        UnityEngine.Random.Range(0f, 6f), UnityEngine.Random.Range(4f, 7f), 1);
                                }
                            }
                            else
                            {
                                star.gameObject.SetActive(true);
                                star.GetComponent<ZoomInOut>().Spawn(new Vector3(
                                UnityEngine.Random.Range(0f, 6f), UnityEngine.Random.Range(4f, 7f), 1), 0.35f);
                            }
                        }
                        else
                        {
                            string remainingLetters = PlayerPrefs.GetString("Collect");

                            if (remainingLetters.Length > 0 && UnityEngine.Random.Range(0, 100) < 5 && !bombFound)
                            {
                                bombFound = true;
                            }
                        }
                    }

                    rightSideBorder.GetComponent<BoxCollider2D>().isTrigger = false;
                }
                else if (gameMode == GameMode.Bonus)
                {
                    rightSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                }

                // The left border becomes a trigger and is disabled while the item comes from the
                // right.
                leftSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                leftSideBorder.GetComponent<BoxCollider2D>().enabled = false;
            }
            // The template keeps the side of the latest spawn.
            item1.GetComponent<Items>().isLeft = spawnedItem.GetComponent<Items>().isLeft;
            // && binds tighter than ||, so the side flips on a 50% roll when isRandom is set and
            // always at score 2 or less.
            if (UnityEngine.Random.Range(0, 20) < 10 && isRandom || (ScoreManager.Score <= 2))
            {
                ballPoint.transform.localScale = new Vector3(
                ballPoint.transform.localScale.x * -1,
                ballPoint.transform.localScale.y,
                ballPoint.transform.localScale.z);
            }
        }

        /// <summary>
        /// Chooses the special for this slot and consumes its quota; it runs only from Again when
        /// the ball counter reaches the spacing.
        /// </summary>
        void CalculateSpawnType()
        {

            if(totalComponents > 0)
            {
                
                print("totalComponents :" + totalComponents);
                print("level:" + LevelManager.CurrentLevelNumber);
                // The integer overload excludes the upper bound, so the draw is 1, 2 or 3; SLOW is
                // reached only through the fallback below.
                SpawnType = UnityEngine.Random.Range(1, 4);

                // A drawn type is used only if its quota is above zero, and that quota is lowered
                // by one.
                if (SpawnType == BOOM && levelBoom > 0)
                {
                    levelBoom--;
                }
                else if (SpawnType == SHIELD && levelShiled > 0)
                {
                    levelShiled--;
                }
                else if (SpawnType == BLINK && levelBlink > 0)
                {
                    levelBlink--;
                }
                else if (SpawnType == SLOW && levelSlow > 0)
                {
                    levelSlow--;
                }
                else
                {
                    // When the drawn type has no quota left, the fallback order is shield, then
                    // blink, then slow; BOOM is never chosen here. For example, with shield 0,
                    // blink 0 and slow 2, a draw of SHIELD becomes SLOW and slow drops to 1. If
                    // all three are zero, SpawnType keeps the drawn value and no quota is lowered.
                    if (levelShiled > 0)
                    {
                        SpawnType = SHIELD;
                        levelShiled--;
                    }
                    else if (levelBlink > 0)
                    {
                        SpawnType = BLINK;
                        levelBlink--;
                    }
                    else if (levelSlow > 0)
                    {
                        SpawnType = SLOW;
                        levelSlow--;
                    }
                }
                // Lowered once per call, so after as many calls as the sum of the quotas every
                // later call yields 0.
                totalComponents--;
            }
            else
            {
                // No specials left: the slot spawns a plain ball.
                SpawnType = 0;
            }


        }



        public void RandomizeSEPoints(int randomBomb)
        {
            // Seven launch cases, 0 to 6, chosen evenly.
            int point = Random.Range(0, 7);
            // Bomb rolls always use case 3, which launches from height 2 toward a target of 3 to
            // 4.
            if(randomBomb <= 20 && randomBomb >= 0)
            {
                point = 3;
            }

            // Each case sets the launch height on startPoint's x and moves endPoint's height.
            // Lower starts aim higher, for example -2 aims at 4 to 5 while 3 aims at 1 to 4. The
            // endPoint move persists, so Again's launch direction reads the new height.
            switch (point)
            {
                case 0:
                    initPos = new Vector3(startPoint.position.x, 0, 0);
                    endPoint.transform.position = new Vector3(endPoint.position.x, Random.Range(3f, 5f), 0);
                    break;
                case 1:
                    endPoint.transform.position = new Vector3(endPoint.position.x, Random.Range(3, 4.5f), 0);
                    initPos = new Vector3(startPoint.position.x, 1, 0);
                    break;
                case 2:
                    endPoint.transform.position = new Vector3(endPoint.position.x, Random.Range(3, 4.5f), 0);
                    initPos = new Vector3(startPoint.position.x, 1, 0);
                    break;
                case 3:
                    endPoint.transform.position = new Vector3(endPoint.position.x, Random.Range(3, 4f), 0);
                    initPos = new Vector3(startPoint.position.x, 2, 0);
                    break;
                case 4:
                    endPoint.transform.position = new Vector3(endPoint.position.x, Random.Range(1, 4f), 0);
                    initPos = new Vector3(startPoint.position.x, 3, 0);
                    break;
                case 5:
                    initPos = new Vector3(startPoint.position.x, -1, 0);
                    endPoint.transform.position = new Vector3(endPoint.position.x, Random.Range(4, 5f), 0);
                    break;
                case 6:
                    endPoint.transform.position = new Vector3(endPoint.position.x, Random.Range(4, 5f), 0);
                    initPos = new Vector3(startPoint.position.x, -2, 0);
                    break;
            }

        }

        /// <summary>
        /// Loads the MadHead scene through Navigation; DeadAnim invokes it by name, so renaming it
        /// breaks that call.
        /// </summary>
        public void Restart()
        {
            Navigation.LoadScene(Scenes.MadHead, 0f);
        }

        public void DeadAnim()
        {
            // A disabled Animator means the death has already run, so this keeps the break-apart
            // from happening twice.
            if (!PlayerController.Instance.gameObject.GetComponent<Animator>().enabled)
            {
                return;
            }
            isDead = true;
            // The Animator is turned off so the body parts are driven by physics instead of
            // animation.
            PlayerController.Instance.gameObject.GetComponent<Animator>().enabled = false;

            // Each part is made dynamic, pushed, given a solid collider and detached with its
            // world position kept, so it falls freely in place.
            PlayerController.Instance.gameObject.transform.GetChild(0).GetChild(0).GetComponent<Rigidbody2D>().isKinematic = false;
            PlayerController.Instance.gameObject.transform.GetChild(0).GetChild(0).GetComponent<Rigidbody2D>().AddForce(new Vector2(90, 40));
            PlayerController.Instance.gameObject.transform.GetChild(0).GetChild(0).GetComponent<PolygonCollider2D>().isTrigger = false;
            PlayerController.Instance.gameObject.transform.GetChild(0).GetChild(0).transform.SetParent(null, true);

            PlayerController.Instance.leftHand.transform.SetParent(null, true);
            PlayerController.Instance.leftHand.GetComponent<Rigidbody2D>().isKinematic = false;
            PlayerController.Instance.leftHand.GetComponent<Rigidbody2D>().AddForce(new Vector2(100, Random.Range(100, 150)));
            PlayerController.Instance.leftHand.GetComponent<PolygonCollider2D>().isTrigger = false;

            PlayerController.Instance.rightHand.GetComponent<Rigidbody2D>().isKinematic = false;
            PlayerController.Instance.rightHand.GetComponent<Rigidbody2D>().AddForce(new Vector2(100, Random.Range(100, 150)));
            PlayerController.Instance.rightHand.GetComponent<PolygonCollider2D>().isTrigger = false;
            PlayerController.Instance.rightHand.transform.SetParent(null, true);

            PlayerController.Instance.leftEyeball.transform.parent.GetComponent<Rigidbody2D>().isKinematic = false;
            PlayerController.Instance.leftEyeball.transform.parent.GetComponent<Rigidbody2D>().AddForce(new Vector2(-80, Random.Range(70, 100)));
            PlayerController.Instance.leftEyeball.transform.parent.GetComponent<CircleCollider2D>().isTrigger = false;
            PlayerController.Instance.leftEyeball.transform.parent.transform.SetParent(null, true);

            PlayerController.Instance.rightEyeball.transform.parent.GetComponent<Rigidbody2D>().isKinematic = false;
            PlayerController.Instance.rightEyeball.transform.parent.GetComponent<Rigidbody2D>().AddForce(new Vector2(80, Random.Range(70, 100)));
            PlayerController.Instance.rightEyeball.transform.parent.GetComponent<CircleCollider2D>().isTrigger = false;
            PlayerController.Instance.rightEyeball.transform.parent.transform.SetParent(null, true);


            // Leg children are pushed but stay parented to the legs.
            for (int i = 0; i < PlayerController.Instance.legs.childCount; i++)
            {
                PlayerController.Instance.legs.GetChild(i).GetComponent<Rigidbody2D>().isKinematic = false;
                PlayerController.Instance.legs.GetChild(i).GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(50, 80), Random.Range(60, 90)));
            }

            // Restart runs two seconds later, which gives the pieces time to fall.
            Invoke("Restart", 2);
        }
        #endregion

        #region Private Functions
        private void Update()
        {
            // Input is ignored outside gameplay, while paused, or before the game has started.
            if (!GlobalData.isInGamePlay || GlobalData.isInPause || !MadHeadManager.gameStarted)
            {
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                // A tap jumps only when the player can jump and is alive. In the tutorial it also
                // needs the current item to exist and be paused.
                if (PlayerController.Instance.canJump && PlayerController.Instance.isAlive && (!GlobalData.isInTutorial ||
                    currentObject && currentObject.GetComponent<Items>().isPaused && GlobalData.isInTutorial))
                {
                    // Taps over UI do not trigger a jump.
                    if (!HasInvalidTouch())
                    {
                        Instance.taphand.SetActive(false);
                        // Cleared at once so a second tap cannot add another jump force.
                        PlayerController.Instance.canJump = false;
                        PlayerController.Instance.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 115700f);
                        PlayerController.Instance.hasJump = true;
                        if (currentObject != null)
                        {
                            // Resumes the paused item, which lets the tutorial continue after the
                            // jump.
                            currentObject.GetComponent<Items>().UnPause();
                        }

                        PlayerController.Instance.torso.GetComponent<Animator>().SetTrigger("play-jump");
                        // Squash tween: scale to 1.08 after 0.05 s, then back to 1 after 0.2 s.
                        PlayerController.Instance.transform.DOScale(new Vector3(1.08f, 1.08f, 1), 0.10f).SetDelay(0.05f);
                        PlayerController.Instance.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetDelay(0.2f);
                        if (currentObject)
                        {
                            // Left items use head animation 1 and a -3 then +3 degree tilt, right
                            // items use 2 and the opposite; both tilts add up to zero, and the
                            // head value is reset to 0 after 0.3 s.
                            if (currentObject.GetComponent<Items>().isLeft < 0)
                            {
                                PlayerController.Instance.head.GetComponent<Animator>().SetInteger("head-move", 1);
                                PlayerController.Instance.transform.DORotate(new Vector3(0f, 0f, -3f), 0.1f, RotateMode.WorldAxisAdd).SetDelay(0.05f);
                                PlayerController.Instance.transform.DORotate(new Vector3(0f, 0f, 3f), 0.1f, RotateMode.WorldAxisAdd).SetDelay(0.2f);
                                Invoke("ResetAnimValue", 0.3f);
                            }
                            else
                            {
                                PlayerController.Instance.head.GetComponent<Animator>().SetInteger("head-move", 2);
                                PlayerController.Instance.transform.DORotate(new Vector3(0f, 0f, 3f), 0.1f, RotateMode.WorldAxisAdd).SetDelay(0.05f);
                                PlayerController.Instance.transform.DORotate(new Vector3(0f, 0f, -3f), 0.1f, RotateMode.WorldAxisAdd).SetDelay(0.2f);
                                Invoke("ResetAnimValue", 0.3f);
                            }
                        }

                    }
                }
            }
        }

        private void ResetAnimValue()
        {
            // Called by name through Invoke from Update; renaming it breaks those calls.
            PlayerController.Instance.head.GetComponent<Animator>().SetInteger("head-move", 0);
        }

        bool HasInvalidTouch()
        {
            // True when the pointer is over an object of the current EventSystem, which Update
            // treats as a UI tap.
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
