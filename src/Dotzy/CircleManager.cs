/*
 * Drives a two-ball orbit game in which one ball is the pivot and spins in place while the other,
 * parented to it, swings around it; each tap swaps which ball is the pivot by re-parenting.
 * ResetDestination must run before play starts: it lays out targets, collectables and the spike,
 * refills the timer and clears gamepause. Update then drains the timer bar, handles taps, and
 * rotates the pivot. A tap collects a target only when both balls sit in its two halves at that
 * moment. Trigger callbacks track which target halves are covered and handle stars, clocks,
 * shields, walls, spikes and tutorial prompts; running out of time or losing a ball ends the run
 * through ManagerDotzy.GameOverEvent.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace Dotzy
{
    public class CircleManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last enabled instance wins; other scripts reach this manager
        /// through it.
        /// </summary>
        public static CircleManager Instance;
        /// <summary>
        /// Starts as the pivot, because Start parents circle2 under it and currentCircle1 begins
        /// true.
        /// </summary>
        public Transform circle1;

        
        public Transform circle2;

        

        /// <summary>
        /// Template for targets: ResetDestination clones it, and UpdateCircleSprites skins it so
        /// every later clone gets the selected sprite. During the tutorial the template itself is
        /// switched on instead of cloned.
        /// </summary>
        public GameObject prefabObject;
        /// <summary>
        /// Last target whose half a ball entered, set in OnTriggerEnter2D; a tap reads its got1 and
        /// got2 flags. It stays null until some target is touched.
        /// </summary>
        public GameObject shadowObject;

        public GameObject obs1;
        public GameObject star;
        public GameObject clock;
        [FormerlySerializedAs("shield")]
        public GameObject shieldUI;
        /// <summary>
        /// Shield bubbles for circle1 and circle2, moved onto their balls every frame at the end of
        /// Update. While active, each one absorbs a single spike or rotating-circle hit.
        /// </summary>
        public GameObject shield1,shield2;
        [HideInInspector]
        public bool shieldFound;
        public GameObject explosion;

        /// <summary>
        /// True while circle1 is the pivot and circle2 orbits it. Each tap flips it and swaps the
        /// parenting to match.
        /// </summary>
        public bool currentCircle1=true;

        /// <summary>
        /// Either 1 or -1, and flipped on every wall contact. The pivot's rotation is multiplied by
        /// it, so its sign sets which way the orbiting ball swings.
        /// </summary>
        private int rotateDirection=1;
        public float angularSpeed=3;
        [HideInInspector]
        public bool gamepause;

        /// <summary>
        /// Every spawned star, clock and shield pickup is kept here so ClearCollectables can
        /// destroy them together.
        /// </summary>
        List<GameObject> starParent=new List<GameObject>();
        List<GameObject> targetParent=new List<GameObject>();
        
        public Image timer;
        
        public Sprite[] obSprites;
        public Color[] bgColor;
        public Color[] barColor;
        public Image bar;
        /// <summary>
        /// Static, so it survives scene reloads. Start advances it once per load and wraps it by
        /// the obSprites length, and ResetDestination uses it to index barColor when tinting
        /// targets.
        /// </summary>
        public static int levelNo = -1;
        /// <summary>
        /// Spawned targets still in play, emptied by ClearTarget.
        /// </summary>
        public List<GameObject> dotzys=new List<GameObject>();
        public GameObject tutorialObj;
        public GameObject tapHand;
        Color timerColor;
        /// <summary>
        /// Targets left to collect this round. ResetDestination sets it to the spawn count, and
        /// each collecting tap subtracts one; at zero the level completes.
        /// </summary>
        int noOfDots;
        /// <summary>
        /// True for 0.1 seconds after a wall trigger, so overlapping wall triggers in that window
        /// do not bounce the pair a second time.
        /// </summary>
        bool borderReset;
        /// <summary>
        /// Static counts that survive a reload. targetPresent is the number spawned, and
        /// targetCollect is the number collected outside revival and tutorial; ResetDestination
        /// uses targetCollect on revival to spawn only the remainder.
        /// </summary>
        public static int targetPresent;
        public static int targetCollect;
        /// <summary>
        /// Tutorial gate, set when a tutorial trigger is reached. While it is true the pivot stops
        /// turning and a tap is accepted; the tap clears it.
        /// </summary>
        bool canTap;
        [HideInInspector]
        public bool foundOne;
        [HideInInspector]
        public ShadowCircle currentShadow;
        [HideInInspector]
        public bool gotCircle1;
        [HideInInspector]
        public bool gotCircle2;
        [HideInInspector]
        public bool firstTap;
        public GameObject tutorialOkBar;
        [HideInInspector]
        public int obsIndex;
        public Transform fan;
        public GameObject timerParticle;
        public GameObject timerParticleRev;
        public GameObject particleMask;
        public GameObject hitParticle;
        /// <summary>
        /// Counts down every frame; a clock tick plays only when it has reached zero and the bar is
        /// low enough.
        /// </summary>
        float soundTimer;
        [HideInInspector]
        public bool hasTapped;
        private void Awake()
        {
            // No duplicate check, so a second instance would replace the reference.
            Instance = this;
        }
        private void OnEnable()
        {
            // Subscribed while enabled and removed in OnDisable, so a disabled manager does not
            // reskin the balls after a purchase.
            GameEvents.OnItemPurchased += OnPurchase;
        }

        private void OnDisable()
        {
            GameEvents.OnItemPurchased -= OnPurchase;
        }

        private void OnPurchase()
        {
            UpdateCircleSprites();
        }
        void Start()
        {
            // Keeps taps and rotation off until ResetDestination clears this flag.
            gamepause = true;
            
            
            // Makes circle2 orbit circle1 from the start, matching currentCircle1 being true.
            circle2.SetParent(circle1);
            circle1.transform.localPosition=new Vector3(0,-3,0);
            circle1.gameObject.SetActive(false);
            
            // Kept so ResetDestination can restore the bar color at each new round.
            timerColor =timer.GetComponent<Image>().color;
          
            // Static starts at -1, so the first load gives index 0. With three obSprites,
            // successive loads give 0, 1, 2, 0 and so on.
            levelNo++;
            levelNo = levelNo % obSprites.Length;
            obsIndex = 0;

            UpdateCircleSprites();
        }

        /// <summary>
        /// Takes the front element until the list is empty. Destroy is deferred to the end of the
        /// frame, but each target leaves the list at once.
        /// </summary>
        public void ClearTarget()
        {
            while(dotzys.Count>0)
            {
                GameObject target = dotzys[0];
                dotzys.RemoveAt(0);
                Destroy(target);
            }
        }

        public void ClearCollectables()
        {
            // Only destroys the objects; the list itself is not cleared here.
            for (int i = 0; i < starParent.Count; i++)
            {
                Destroy(starParent[i].gameObject);
            }
        }

        public void UpdateCircleSprites()
        {
            // Reads the selected shop item, saves its index to ManagerDotzy and PlayerPrefs, and
            // puts its ball sprite on both live balls and on the target template. Start calls it
            // and so does every purchase event.
            int curIndex = PurchaseManager.GetSelectedItemIndex();
            ManagerDotzy.currentBaseIndex = curIndex;
            PlayerPrefs.SetInt("CURRENT_CHARACTER", curIndex);
            var sprite = PurchaseManager.GetSelectedItem().GetComponent<ItemInfoDotzy>().ballImage.sprite;
            circle1.GetComponent<SpriteRenderer>().sprite = sprite;
            circle2.GetComponent<SpriteRenderer>().sprite = sprite;
            prefabObject.GetComponent<ShadowCircle>().circle1.GetComponent<SpriteRenderer>().sprite = sprite;
            prefabObject.GetComponent<ShadowCircle>().circle2.GetComponent<SpriteRenderer>().sprite = sprite;
        }

        IEnumerator CallGameOverInDelay()
        {
            // StartCoroutine runs up to the first yield straight away, so gameplay stops in the
            // same frame and Update returns early from the next frame on. Game over fires after
            // 1.7 seconds, once the popup's pulse ends.
            GlobalData.isInGamePlay = false;
            yield return new WaitForSeconds(1.7f);
            DotzyLevelManager.Instance.levelPopup.SetActive(false);
            ManagerDotzy.GameOverEvent();
        }

        void Update()
        {
            // Nothing moves, drains or reads input while out of gameplay, paused, or after the
            // level is done.
            if (!GlobalData.isInGamePlay || GlobalData.isInPause || DotzyLevelManager.Instance.levelCompleted == true)
            {
                return;
            }
            // Half the running level, truncated and capped at 8. Running level 3 gives 1, and
            // level 16 or higher gives the full 8.
            var extraDrainSeconds = (int)(DotzyLevelManager.Instance.CalculateRunningLevel() * 0.5f);
                if (extraDrainSeconds > 8)
                {
                    extraDrainSeconds = 8;
                }
            // The bar does not drain until the player's first tap, and never drains in the
            // tutorial.
            if(!GlobalData.isInTutorial&&firstTap)
            {
                // Drains the whole bar in 16 seconds at the start, and up to 8 seconds slower
                // later. For example, a running level of 10 gives 5 extra seconds, so the drain
                // takes 21 seconds.
                timer.fillAmount -= Time.deltaTime * (1f/(16+extraDrainSeconds));
                fan.Rotate(Vector3.forward * 1f);
                // Keeps the particle on the bar's moving edge across a 184-unit span: full bar
                // places it at x = 92, half at 0, and empty at -92.
                timerParticle.GetComponent<RectTransform>().anchoredPosition = new Vector3((timer.fillAmount - 0.5f) * 184f,-1.7f,0);
                timerParticle.GetComponent<ParticleSystem>().startLifetime = 2.65f;
                if (timer.fillAmount < 0.01f)
                {
                    timerParticle.SetActive(false);        
                }
                soundTimer -= Time.deltaTime;
                // The tick speeds up as the bar empties: every 0.4 s below half, every 0.3 s below
                // 0.3, and every 0.15 s below 0.15. The checks run from the lowest threshold up,
                // so the tightest interval wins.
                if (timer.fillAmount < 0.15f)
                {
                    if (soundTimer <= 0)
                    {
                        soundTimer = 0.15f;
                        SoundManager.PlaySound(DotzySoundClips.Instance.clockTick);
                    }
                }
                else if(timer.fillAmount < 0.3f)
                {
                    if (soundTimer <= 0)
                    {
                        soundTimer = 0.3f;
                        SoundManager.PlaySound(DotzySoundClips.Instance.clockTick);
                    }
                }
                else if(timer.fillAmount < 0.5f)
                {
                    if (soundTimer <= 0)
                    {
                        soundTimer = 0.4f;
                        SoundManager.PlaySound(DotzySoundClips.Instance.clockTick);
                    }
                }
            }
            // Setting fill back to 1 and hiding the bar keeps this from firing again, and the
            // coroutine it starts stops gameplay on the same frame.
            if (timer.fillAmount <= 0)
            {
                timer.fillAmount = 1f;
                timer.gameObject.SetActive(false);
                DotzyLevelManager.Instance.levelPopup.SetActive(true);
                // The popup's grandchild pops in from zero with an OutBack ease, pulses between
                // 0.9 and 1 scale every 0.2 seconds from 0.4 s on, and shrinks to nothing starting
                // at 1.5 s.
                DotzyLevelManager.Instance.levelPopup.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
                DotzyLevelManager.Instance.levelPopup.transform.GetChild(1).GetChild(0).localScale = new Vector3(0,0,1);
                DotzyLevelManager.Instance.levelPopup.transform.GetChild(1).GetChild(0).DOScale(new Vector3(1f,1f,1),0.3f).SetEase(Ease.OutBack);
                DotzyLevelManager.Instance.levelPopup.transform.GetChild(1).GetChild(0).DOScale(new Vector3(0.9f,0.9f,1),0.2f).SetDelay(0.4f);
                DotzyLevelManager.Instance.levelPopup.transform.GetChild(1).GetChild(0).DOScale(new Vector3(1f,1f,1),0.2f).SetDelay(0.6f);
                DotzyLevelManager.Instance.levelPopup.transform.GetChild(1).GetChild(0).DOScale(new Vector3(0.9f,0.9f,1),0.2f).SetDelay(0.8f);
                DotzyLevelManager.Instance.levelPopup.transform.GetChild(1).GetChild(0).DOScale(new Vector3(1,1,1),0.2f).SetDelay(1f);
                DotzyLevelManager.Instance.levelPopup.transform.GetChild(1).GetChild(0).DOScale(new Vector3(0.9f,0.9f,1),0.2f).SetDelay(1.2f);
                DotzyLevelManager.Instance.levelPopup.transform.GetChild(1).GetChild(0).DOScale(new Vector3(1,1,1),0.2f).SetDelay(1.4f);
                DotzyLevelManager.Instance.levelPopup.transform.GetChild(1).GetChild(0).DOScale(new Vector3(0,0,0),0.2f).SetDelay(1.5f);
                SoundManager.PlaySound(DotzySoundClips.Instance.bellSound);
                StartCoroutine(CallGameOverInDelay());

            }

            

            // Taps are ignored until ResetDestination has cleared gamepause. In the tutorial a tap
            // only counts while canTap is set.
            if (Input.GetMouseButtonDown(0) && !gamepause )
            {
                if((!GlobalData.isInTutorial)||(GlobalData.isInTutorial&&canTap) )
                {
                    // Returning here leaves Update for the whole frame, so the rotation and
                    // shield-following below are skipped while tapping on UI.
                    if (EventSystem.current.IsPointerOverGameObject())
                    {
                        return;
                    }
                    
                    hasTapped = true;
                    canTap = false;
                    tapHand.SetActive(false);
                    firstTap = true;
                    
                    // Swaps the pivot. The new pivot takes the old pivot's parent, and the old
                    // pivot becomes its child, so the old pivot now orbits and the new pivot stays
                    // where it is.
                    currentCircle1 = !currentCircle1;
                    if (currentCircle1)
                    {
                        
                        circle1.SetParent(circle2.parent);
                        circle2.SetParent(circle1);
                        
                        
                        

                    }
                    else
                    {

                        circle2.SetParent(circle1.parent);
                        circle1.SetParent(circle2);
                        


                    }
                    
                    

                    if (shadowObject != null){
                        // The got flags are copied into collide1 and collide2 at the moment of the
                        // tap, so ShadowCircle sees which halves were covered when the player
                        // tapped.
                        shadowObject.GetComponent<ShadowCircle>().collide1 = shadowObject.GetComponent<ShadowCircle>().got1;
                        shadowObject.GetComponent<ShadowCircle>().collide2 = shadowObject.GetComponent<ShadowCircle>().got2;
                        
                        if (shadowObject.GetComponent<ShadowCircle>().got1 || shadowObject.GetComponent<ShadowCircle>().got2)
                        {
                            SoundManager.PlaySound(DotzySoundClips.Instance.targetCollect);

                        }
                        else
                        {
                            // A miss returns both balls and the target to their normal colors.
                            circle1.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                            circle2.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                            if (shadowObject)
                            {
                                shadowObject.GetComponent<ShadowCircle>().ResetColor();
                            }
                            SoundManager.PlaySound(DotzySoundClips.Instance.stepSound);
                        }
                        
                        
                        // A target is taken only if both of its halves were covered by the balls
                        // at the moment of the tap.
                        if (shadowObject.GetComponent<ShadowCircle>().got1 && shadowObject.GetComponent<ShadowCircle>().got2  )
                        {
                            // Hides the tutorial prompts that the tut-4 and tut-5 triggers turned
                            // on.
                            tutorialObj.transform.GetChild(5).gameObject.SetActive(false);
                            tutorialObj.transform.GetChild(6).gameObject.SetActive(false);
                            shadowObject.GetComponent<ShadowCircle>().DeadAnimation();
                            noOfDots--;
                            if (!GlobalData.isInRevival && !GlobalData.isInTutorial)
                            {
                                // Revival and tutorial collections are not counted, so on revival
                                // ResetDestination only removes targets collected in normal play.
                                targetCollect++;
                            }
                            if (noOfDots <= 0)
                            {
                                ClearCollectables();
                                if (!GlobalData.isInTutorial)
                                {
                                    DotzyLevelManager.Instance.LevelComplete();
                                }
                            }
                            else
                            {
                                timerParticle.SetActive(false);
                                if (!GlobalData.isInTutorial)
                                {
                                    // Adds a fifth of a bar over 0.2 seconds after a 0.1 second
                                    // delay. The edge particle is hidden during the tween and
                                    // shown again when it ends.
                                    DOTween.To(() => (timer.fillAmount), 
                                            x => timer.fillAmount = x, 
                                            timer.fillAmount + 0.2f, 0.2f).SetDelay(0.1f).OnComplete(() => { timerParticle.SetActive(true);});
                                    // Switching the reverse particle off and on in one frame makes
                                    // it start again from its enable.
                                    timerParticleRev.SetActive(false);
                                    timerParticleRev.SetActive(true);
                                }
                                fan.transform.DORotate(new Vector3(0,0,-120),0.3f,RotateMode.LocalAxisAdd);
                            }
                        }
                    }
                    else
                    {
                        SoundManager.PlaySound(DotzySoundClips.Instance.stepSound);
                    }
                }
             

            }

            // Holding outside the tutorial speeds up the swing by 0.15 every frame, capped at 7.5,
            // so the ramp depends on frame rate: from 3.5 the cap is reached after about 27
            // frames.
            if (Input.GetMouseButton(0)&&!GlobalData.isInTutorial)
            {
                if (EventSystem.current.IsPointerOverGameObject())
                {
                    return;
                }
                angularSpeed += 0.15f;
                if(angularSpeed>7.5f)
                {
                    angularSpeed = 7.5f;
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                if (EventSystem.current.IsPointerOverGameObject())
                {
                    return;
                }
                // Release sets 3.5 rather than the field's initial 3, so every swing after the
                // first starts at 3.5.
                angularSpeed = 3.5f;
                
                hasTapped = false;
            }
            // The pivot stops while the tutorial waits for a tap. circle2 turns with a negated
            // angle, so either pivot swings the same visual way for a given rotateDirection.
            if (!gamepause&&!canTap)
            {
                if (currentCircle1)
                {
                    circle1.Rotate(Vector3.forward *angularSpeed*rotateDirection);
                }
                else
                {
                    circle2.Rotate(Vector3.forward * -angularSpeed * rotateDirection);
                }
            }

            // Shields are placed by world position every frame rather than parented, so they stay
            // on their balls through each re-parenting.
            shield1.transform.position = circle1.position;
            shield2.transform.position = circle2.position;

        }


        /// <summary>
        /// Lays out a new round. The target count grows with the saved level: level 20 gives 1 + 7
        /// = 8, and level 35 gives 1 + 12 = 13, which the 30 to 40 band cuts to 7; the result is
        /// capped at 10.
        /// </summary>
        public void ResetDestination(float delay)
        {
            noOfDots = 0;
            shieldFound = false;
            shield1.SetActive(false);
            shield2.SetActive(false);
            int targetCount = 1 + (int)(PlayerPrefs.GetInt("CurrentLevelNumber") * 0.35f);
            if (PlayerPrefs.GetInt("CurrentLevelNumber") >= 30 && PlayerPrefs.GetInt("CurrentLevelNumber") <= 40)
            {
                targetCount = (int)(targetCount * 0.6f);
            }
            
            if (targetCount > 10)
            {
                targetCount = 10;
            }
            // On revival only the uncollected targets come back. For example, 8 targets with 3
            // collected gives 5. If nothing would remain, the full count is rebuilt below.
            if (GlobalData.isInRevival)
            {
                targetCount = targetCount -  targetCollect;
                targetCollect = 0;
                targetPresent = 0;
            }
            else
            {
                targetCollect = 0;
            }
            if (targetCount <= 0)
            {
                targetCount = 1 + (int)(PlayerPrefs.GetInt("CurrentLevelNumber") * 0.35f);
                if (PlayerPrefs.GetInt("CurrentLevelNumber") >= 30 && PlayerPrefs.GetInt("CurrentLevelNumber") <= 40)
                {
                    targetCount = (int)(targetCount * 0.6);
                }
            }
            if (targetCount > 10)
            {
                targetCount = 10;
            }
            if (GlobalData.isInTutorial)
            {
                targetCount = 0;
                prefabObject.SetActive(true);
            }
            // Puts circle2 back under circle1 and moves the first child to the level's start point
            // with zero rotation, before the early return for the out-of-gameplay case.
            circle2.SetParent(circle1);
            transform.GetChild(0).position = DotzyLevelManager.Instance.level.startPoint.position;
            transform.GetChild(0).localEulerAngles = Vector3.zero;
            targetPresent = targetCount;
            if (!GlobalData.isInGamePlay)
            {
                return;
            }

            noOfDots = 0;
            for (int i = 0; i < targetCount; i++)
            {
                noOfDots++;
                // Clones sit beside the template. The name prefix is what the trigger handlers
                // look for when climbing from a collider to its target root.
                GameObject clone = Instantiate(prefabObject,prefabObject.transform.parent);
                clone.name = "twocircleshadow" + i;

                clone.SetActive(true);
                clone.transform.GetChild(0).localEulerAngles = Vector3.zero;
                // Random delay between 0.3 and 1.5 seconds, handed to ShadowCircle for each
                // target.
                clone.GetComponent<ShadowCircle>().delay = Random.Range(0.3f,1.5f);

                
                clone.transform.GetChild(0).GetComponent<SpriteRenderer>().color =barColor[levelNo];
                clone.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color =barColor[levelNo];
                clone.transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().color =barColor[levelNo];
                Vector2 jitter = Random.insideUnitCircle * 0.25f;
                // Offsets the level's position by 0.12 minus a jitter of radius 0.25 on each axis,
                // so each axis moves between -0.13 and 0.37.
                clone.transform.GetChild(0).transform.localPosition = DotzyLevelManager.Instance.level.RandomTargetPosition()-new Vector3(jitter.x-0.12f,jitter.y-0.12f,0);
                // The integer Random.Range excludes 90, so the angle is a multiple of 4 from 0 to
                // 356 degrees.
                clone.transform.transform.GetChild(0).localEulerAngles = new Vector3(0,0,Random.Range(0,90)*4);
               
                targetParent.Add(clone);
               
                dotzys.Add(clone);
                
            }

            if (!GlobalData.isInTutorial)
            {
                // The integer range excludes 4, giving one to three stars.
                int starNo = Random.Range(1,4);
                for (int i = 0; i < starNo; i++)
                {
                    Vector2 jitter = Random.insideUnitCircle;
                    // Each axis adds a unit-circle jitter plus a second sample scaled by 0.5 and
                    // shifted by 0.25 around the level's star position.
                    Vector3 destination = DotzyLevelManager.Instance.level.RandomStarPosition() + new Vector3(jitter.x - (Random.insideUnitCircle.x*0.5f-0.25f),
                                              jitter.y-(Random.insideUnitCircle.y*0.5f-0.25f),0);
                    GameObject clone = Instantiate(star,star.transform.parent);
                    clone.transform.localScale = star.transform.localScale;
                    starParent.Add(clone);

                    clone.SetActive(true);
                    clone.transform.position = destination;
                }
                if (DotzyLevelManager.Instance.CalculateRunningLevel() > 4)
                {
                    // One or two clocks, only once the running level is past 4. They share
                    // starParent with stars so ClearCollectables removes them too.
                    int clockNo = Random.Range(1, 3);
                    for (int i = 0; i < clockNo; i++)
                    {
                        Vector2 jitter = Random.insideUnitCircle;
                        Vector3 destination = DotzyLevelManager.Instance.level.RandomStarPosition() +
                                              new Vector3(jitter.x - (Random.insideUnitCircle.x * 0.5f - 0.25f),
                                                  jitter.y - (Random.insideUnitCircle.y * 0.5f - 0.25f), 0);
                        GameObject clone = Instantiate(clock, clock.transform.parent);
                        clone.transform.localScale = clock.transform.localScale;
                        starParent.Add(clone);

                        clone.SetActive(true);
                        clone.transform.position = destination;
                    }
                }
                
                //SHIELD
                if (!GlobalData.isInTutorial && DotzyLevelManager.Instance.level.hasShield() )
                {
                    Vector2 jitter = Random.insideUnitCircle;
                    Vector3 destination = DotzyLevelManager.Instance.level.RandomShieldPosition();
                    GameObject clone = Instantiate(shieldUI,shieldUI.transform.parent);
                    clone.transform.localScale = shieldUI.transform.localScale;
                    starParent.Add(clone);

                    clone.SetActive(true);
                    clone.transform.position = destination;

                }
                
            }
            // Tries up to 1000 random points within 3.5 of the first child and takes the first one
            // more than 2.5 away, so the spike lands in that ring. If none qualifies, the spike
            // keeps its previous position.
            for (int i = 0; i < 1000; i++)//Spike Randomization
            {
                Vector3 spikePosition = Random.insideUnitCircle * 3.5f;
                spikePosition = transform.GetChild(0).position+spikePosition;
                if (Vector3.Distance(transform.GetChild(0).position, spikePosition)>2.5f)
                {
                    obs1.transform.localPosition = spikePosition;
                    
                    break;
                }
            }

            timer.GetComponent<Image>().fillAmount = 1;
            timer.GetComponent<Image>().color = timerColor;
            // Lets Update accept taps and turn the pivot.
            gamepause = false;
        }

        void HitWall()
        {
            // Opens a 0.1 second window in which further wall triggers are ignored, cleared by
            // ResetBorderReset through Invoke.
            borderReset = true;
            Invoke("ResetBorderReset", 0.1f);
            Camera.main.GetComponent<CameraShake>().ShakeCamera(0.07f, 0.08f, 0.001f);

            // Reverses the swing and applies one frame of rotation in the new direction at once,
            // pulling the orbiting ball back off the wall. Shield breaks reuse this as a bounce.
            rotateDirection *= -1;
            if (currentCircle1)
            {
                circle1.Rotate(Vector3.forward *angularSpeed*rotateDirection);
            }
            else
            {
                circle2.Rotate(Vector3.forward * -angularSpeed*rotateDirection);
            }
        }
        /// <summary>
        /// Colliders without a DotzyTagManager are ignored. The tag chooses what to do.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D col)
        {
            DotzyTagManager tagManager = col.GetComponent<DotzyTagManager>();
            if (tagManager == null)
            {
                return;
            }

            if (tagManager.tagType == Tags.Circle_1_Shadow)
            {
                foundOne = true;
                // The target root is the collider's parent or grandparent whose name has the clone
                // prefix. Its got1 flag marks this half as covered until OnTriggerExit2D clears
                // it.
                GameObject masterParent = null;
                if (col.transform.parent.name.Contains("twocircleshadow"))
                {
                    masterParent = col.transform.parent.gameObject;
                }
                else if (col.transform.parent.parent.name.Contains("twocircleshadow"))
                {
                    masterParent = col.transform.parent.parent.gameObject;
                }

                shadowObject = masterParent;
                if (shadowObject)
                {
                    shadowObject.GetComponent<ShadowCircle>().got1 = true;
                }

                // currentShadow is only set the first time a target is touched and is not
                // reassigned here afterwards.
                if (currentShadow == null)
                {
                    currentShadow = masterParent.GetComponent<ShadowCircle>();
                }
            }
            else if (tagManager.tagType == Tags.Circle_2_Shadow)
            {
                foundOne = true;
                GameObject masterParent = null;
                if (col.transform.parent.name.Contains("twocircleshadow"))
                {
                    masterParent = col.transform.parent.gameObject;
                }
                else if (col.transform.parent.parent.name.Contains("twocircleshadow"))
                {
                    masterParent = col.transform.parent.parent.gameObject;
                }

                shadowObject = masterParent;
                if (shadowObject)
                {
                    shadowObject.GetComponent<ShadowCircle>().got2 = true;
                }

                if (currentShadow == null)
                {
                    currentShadow = masterParent.GetComponent<ShadowCircle>();
                }
            }
            if (tagManager.tagType == Tags.Star)
            {
                // Disabling the collider stops the star from being counted twice while it flies to
                // the star UI. Flight time is 0.4 times distance over 50, so a distance of 100
                // takes 0.8 seconds.
                col.enabled = false;
                float time = 0.4f * Vector3.Distance(col.transform.position,DotzyLevelManager.Instance.starUI.transform.position)/50;
                col.transform.DOLocalMoveX(DotzyLevelManager.Instance.starUI.transform.GetChild(0).position.x,time).SetEase(Ease.InQuad).OnComplete(()=>{Destroy(col.gameObject);});
                col.transform.DOLocalMoveY(DotzyLevelManager.Instance.starUI.transform.GetChild(0).position.y,time);
                // Shrinking starts 45 percent into the flight, and the X tween destroys the star
                // when it ends.
                col.transform.DOScale(new Vector3(0,0,0),time).SetDelay(time*0.45f);
                ManagerDotzy.Instance.RubyScoreIncrease();
            }

            if (tagManager.tagType == Tags.Shield)
            {
                SoundManager.PlaySound(DotzySoundClips.Instance.shieldCollect);
                Destroy(col.gameObject);
                // Turns on both shields at once; each then breaks on its own.
                shield1.SetActive(true);
                shield2.SetActive(true);
                shieldFound = true;
            }
            if (tagManager.tagType == Tags.Clock)
            {
                timerParticleRev.SetActive(false);
                timerParticleRev.SetActive(true);
                timerParticle.SetActive(false);
                // A clock adds 0.3 of a bar over 0.3 seconds, more than a collected target's 0.2.
                // Its fly-in time is 0.4 times distance over 70, so a distance of 70 takes 0.4
                // seconds.
                DOTween.To(() => (timer.fillAmount), 
                                x => timer.fillAmount = x, 
                                timer.fillAmount + 0.3f, 0.3f).SetDelay(0.1f).OnComplete(() =>
                                {
                                    timerParticle.SetActive(true);
                                });

                fan.transform.DORotate(new Vector3(0,0,-140),0.3f,RotateMode.LocalAxisAdd);
                col.enabled = false;
                SoundManager.PlaySound(DotzySoundClips.Instance.timeCollect);
                float time = 0.4f * Vector3.Distance(col.transform.position,timer.transform.position)/70;
                col.transform.DOLocalMoveX(timer.transform.position.x,time).SetEase(Ease.InQuad).OnComplete(()=>{Destroy(col.gameObject);});
                col.transform.DOLocalMoveY(bar.transform.position.y,time*0.9f).SetEase(Ease.OutCubic);
                col.transform.DOScale(new Vector3(0,0,0),time).SetDelay(time*0.25f);
                
            }
            if (tagManager.tagType == Tags.Border)
            {
                // Only the first wall trigger within the 0.1 second window plays sound and
                // vibration and bounces.
                if (!borderReset)
                {
                    SoundManager.PlaySound(DotzySoundClips.Instance.wallHit);
                    VibrationManager.TriggerVibration(HapticTypes.LightImpact);
                    HitWall();
                }
            }
            if (tagManager.tagType == Tags.Spike)
            {
                // Needs both balls active, so a spike cannot fire again once one ball has already
                // been lost.
                if (circle1.gameObject.activeInHierarchy&&circle2.gameObject.activeInHierarchy)
                {
                    // With circle1 as pivot, circle2 is the orbiting ball and the one that breaks
                    // or uses its shield. An active shield absorbs the hit, bounces the pair and
                    // leaves the run going.
                    if (currentCircle1)
                    {
                        if (shield2.activeInHierarchy)
                        {
                            shield2.SetActive(false);
                            SoundManager.PlaySound(DotzySoundClips.Instance.shieldBroken);
                            VibrationManager.TriggerVibration(HapticTypes.LightImpact);
                            HitWall();
                            return;
                        }
                        // Un-parents the balls onto this object before hiding the lost one, so the
                        // survivor stays in place. The explosion goes where the lost ball was.
                        circle1.SetParent(transform);
                        circle1.GetChild(0).SetParent(transform);
                        circle2.gameObject.SetActive(false);
                        circle2.SetParent(transform);
                        explosion.transform.position = circle2.transform.position;
                    }
                    else
                    {
                        if (shield1.activeInHierarchy)
                        {
                            shield1.SetActive(false);
                            SoundManager.PlaySound(DotzySoundClips.Instance.shieldBroken);
                            VibrationManager.TriggerVibration(HapticTypes.LightImpact);
                            HitWall();
                            return;
                        } 
                        circle1.SetParent(transform);
                        circle2.SetParent(transform);
                        circle1.GetChild(0).SetParent(transform);
                        circle1.gameObject.SetActive(false);
                        explosion.transform.position = circle1.transform.position;
                    }
                   
                    SoundManager.PlaySound(DotzySoundClips.Instance.spikeHit);
                    VibrationManager.TriggerVibration(HapticTypes.Failure);
    
                    explosion.SetActive(true);
                    timer.gameObject.SetActive(false);
                    // Stops gameplay at once, then game over follows one second later through
                    // Invoke.
                    GlobalData.isInGamePlay = false;
                    Camera.main.GetComponent<CameraShake>().ShakeCamera(0.3f, 0.1f, 0.001f);
                    Invoke("CallGameover", 1);
                }
                
            }
            if (tagManager.tagType == Tags.Tutorial)
            {
                // The tut-4 and tut-5 triggers turn on extra prompts that a successful collect
                // hides again. Every tutorial trigger disables itself so it fires once, and sets
                // canTap, which pauses the swing and shows the hand.
                if (col.gameObject.name == "tut-4")
                {
                    col.transform.parent.GetChild(5).gameObject.SetActive(true);
                }

                if (col.gameObject.name == "tut-5")
                {
                    col.transform.parent.GetChild(6).gameObject.SetActive(true);
                }
                canTap = true;
                col.gameObject.SetActive(false);
                tapHand.SetActive(true);
            }
        }

        /// <summary>
        /// Same loss handling as a spike, but the caller names the ball that was hit, matched to
        /// circle2 by name. It does nothing out of gameplay and uses a stronger camera shake.
        /// </summary>
        public void RotatingCircleHit(GameObject circle)
        {
            if (!GlobalData.isInGamePlay)
            {
                
            }
            else
            {
                if (circle.name == circle2.name)
                {
                    if (shield2.activeInHierarchy)
                    {
                        shield2.SetActive(false);
                        SoundManager.PlaySound(DotzySoundClips.Instance.shieldBroken);
                        VibrationManager.TriggerVibration(HapticTypes.LightImpact);
                        HitWall();
                        return;
                    }
                    circle1.SetParent(transform);
                    circle1.GetChild(0).SetParent(transform);
                    circle2.gameObject.SetActive(false);
                    circle2.SetParent(transform);
                    explosion.transform.position = circle2.transform.position;
                }
                else
                {
                    if (shield1.activeInHierarchy)
                    {
                        shield1.SetActive(false);
                        SoundManager.PlaySound(DotzySoundClips.Instance.shieldBroken);        
                        VibrationManager.TriggerVibration(HapticTypes.LightImpact);
                        HitWall();
                        return;
                    } 
                    circle1.SetParent(transform);
                    circle2.SetParent(transform);
                    circle1.GetChild(0).SetParent(transform);
                    circle1.gameObject.SetActive(false);
                    explosion.transform.position = circle1.transform.position;
                }
                SoundManager.PlaySound(DotzySoundClips.Instance.spikeHit);
                VibrationManager.TriggerVibration(HapticTypes.Failure);

                explosion.SetActive(true);
                timer.gameObject.SetActive(false);
                GlobalData.isInGamePlay = false;
                Camera.main.GetComponent<CameraShake>().ShakeCamera(0.5f, 0.1f, 0.001f);
                Invoke("CallGameover", 1);
            }
        }
        
        void CallGameover()
        {
            ManagerDotzy.GameOverEvent();
        }

        void ResetBorderReset()
        {
            borderReset = false;
        }
        
        /// <summary>
        /// A physical collision with the border only reverses direction, without the borderReset
        /// window, sound or immediate corrective rotation.
        /// </summary>
        void OnCollisionEnter2D(Collision2D col)
        {
            DotzyTagManager tagManager = col.collider.GetComponent<DotzyTagManager>();
            if (tagManager == null)
            {
                return;
            }
            if (tagManager.tagType == Tags.Border)
            {
                
                rotateDirection *= -1;
            }
        }

        public void Restart()
        {
            // Reloading the scene runs Start again, which advances the static levelNo, so each
            // restart cycles to the next sprite and color index.
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }
        
        
        /// <summary>
        /// Leaving a target half clears its flag. Colors reset only when neither half is still
        /// covered, so one ball remaining inside keeps the highlight.
        /// </summary>
        private void OnTriggerExit2D(Collider2D col)
        {
            DotzyTagManager tagManager = col.GetComponent<DotzyTagManager>();
            if (tagManager == null)
            {
                return;
            }
            if (tagManager.tagType == Tags.Circle_1_Shadow)
            {
                GameObject masterParent = null;
                if (col.transform.parent.name.Contains("twocircleshadow"))
                {
                    masterParent = col.transform.parent.gameObject;
                }
                else if (col.transform.parent.parent.name.Contains("twocircleshadow"))
                {
                    masterParent = col.transform.parent.parent.gameObject;
                }

                masterParent.GetComponent<ShadowCircle>().got1 = false;

                if (!masterParent.GetComponent<ShadowCircle>().got1 &&
                    !masterParent.GetComponent<ShadowCircle>().got2)
                {
                    masterParent.GetComponent<ShadowCircle>().ResetColor();
                }
                
               
            }  else if (tagManager.tagType == Tags.Circle_2_Shadow)
            {
                GameObject masterParent = null;
                if (col.transform.parent.name.Contains("twocircleshadow"))
                {
                    masterParent = col.transform.parent.gameObject;
                }
                else if (col.transform.parent.parent.name.Contains("twocircleshadow"))
                {
                    masterParent = col.transform.parent.parent.gameObject;
                }

                masterParent.GetComponent<ShadowCircle>().got2 = false;

                if (!masterParent.GetComponent<ShadowCircle>().got1 &&
                    !masterParent.GetComponent<ShadowCircle>().got2)
                {
                    masterParent.GetComponent<ShadowCircle>().ResetColor();
                }
              
            }
            
        }
    }
}
