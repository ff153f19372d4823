/*
 * Drives the player's hammer: a tap accepted in Update fires the hit animation, OnTriggerEnter
 * records what the swing touched, and CheckHit turns that record into score, currency, slow
 * motion, a stored life or a failure. The isHitted and hitBy fields are the state shared by those
 * two steps, so the trigger contacts of a swing must be processed before CheckHit reads them, and
 * CheckHit clears both afterwards. Failures go through GO or GOBySpike, which stop item
 * production, show broken effects, wait one second and then revive through Reverse if a life was
 * collected, or end the level or run. Reset and ResetTimeGradually undo slow motion.
 */
using System.Collections;
using System.Collections.Generic;
using Nail_It;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace Nail_It
{
    public class NailItHammer : MonoBehaviour
    {
        /// <summary>
        /// Classifies the last thing the hammer struck; OnTriggerEnter sets it and CheckHit reads
        /// it and sets it back to NONE.
        /// </summary>
        public enum HitBy
        {
            PIN = 0,
            STAR = 1,
            SPIKES = 2,
            POWERUP = 3,
            LIFE = 4,
            NONE = 5,
        }
        /// <summary>
        /// Set in Awake, so other scripts reach the hammer only after this object has awoken; a
        /// second hammer would replace the reference.
        /// </summary>
        public static NailItHammer Instance;
        public Animator hammerAnimator;
        public GameObject shadow, hitParticle, lifeUI;
        /// <summary>
        /// Hash of the "isToHit" animator trigger, computed once in Start so Update can call
        /// SetTrigger without hashing the string on every tap.
        /// </summary>
        public static int HAMMER_HIT_KEY;
        public LayerMask layerMask;
        bool isRotating;
        HitBy hitBy = HitBy.NONE;
        bool bigHammer;
        /// <summary>
        /// Counts down one per scored pin while bigHammer is set or time runs at 0.5 or slower; at
        /// zero Reset runs and puts it back to 6.
        /// </summary>
        int bigHammerFound = 6;
        /// <summary>
        /// Captured at the end of ChangeHammer; Reverse writes them back to undo any movement
        /// before a revival.
        /// </summary>
        Vector3 initRotation, initPosition;
        public Transform whackBroken;
        /// <summary>
        /// Cleared on each accepted tap and set by a contact on layer 18; GO and GOBySpike use it
        /// to place the whackBroken marker.
        /// </summary>
        bool hitPlatform;
        Transform hitPlatformTransform;
        public bool justTap;
        public GameObject celebrationParticleObj;
        bool isHitted;
        public NailItParticleEffects pe;
        /// <summary>
        /// Static, so it is shared by all instances; each scored pin in level play takes one off it
        /// and writes the value to the game score text.
        /// </summary>
        public static int levelScore;
        bool inReverse;
        public bool gotLife;
        public GameObject brokenSprite, cameraOb;

        private void Awake() {
            Instance = this;
        }
        // Use this for initialization
        void Start() {
            HAMMER_HIT_KEY = Animator.StringToHash("isToHit");
           // Runs ChangeHammer 0.02 s after Start instead of calling it directly within Start.
           Invoke("ChangeHammer",0.02f);
        }
        public void ChangeHammer(){
            // The selected index is stored under CURRENT_HAMMER and read back from PlayerPrefs
            // below; it must be a valid child index under both child 0 and the shadow, or GetChild
            // throws.
            int item = PurchaseManager.GetSelectedItemIndex();
            PlayerPrefs.SetInt("CURRENT_HAMMER", item);
            // Every hammer model and every shadow is turned off first so that only the selected
            // one is active afterwards.
            for (int i = 0; i < this.transform.GetChild(0).childCount; i++)
            {
                this.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i < shadow.transform.childCount; i++)
            {
                shadow.transform.GetChild(i).gameObject.SetActive(false);
            }
            this.transform.GetChild(0).GetChild(PlayerPrefs.GetInt("CURRENT_HAMMER")).gameObject.SetActive(true);
            // The shadow for the selected hammer is shown only outside MIX and SHUFFLE modes.
            if (NailItGameModeManager.GetFinalMode() != FinalGameMode.MIX && !NailItGameModeManager.IsFinalMode (FinalGameMode.SHUFFLE)) {
                shadow.transform.GetChild(PlayerPrefs.GetInt("CURRENT_HAMMER")).gameObject.SetActive(true);
            }
            // Both broken visuals take their colour from particleColor indexed by the
            // CURRENT_PLATFORM preference, so they match the chosen platform.
            brokenSprite.GetComponent<SpriteRenderer>().color = NailItPinManager.Instance.particleColor[PlayerPrefs.GetInt("CURRENT_PLATFORM")];
            whackBroken.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Image>().color = NailItPinManager.Instance.particleColor[PlayerPrefs.GetInt("CURRENT_PLATFORM")];
            initPosition = this.transform.localPosition;
            initRotation = this.transform.localEulerAngles;
        }
        private void KeepRotation()
        {
            // Returning here without calling Invoke again ends the repeating cycle.
            if (!NailItPinManager.Instance.isToMove)
                return;
            float speed = 1.5f;
            if (NailItPinManager.gPlayMode == FinalGameMode.TIMER)
            {
                // In TIMER mode the parent slides to x = 2 over 3 s (2 × 1.5), then back to x =
                // 1.5 over another 3 s starting after a 3 s delay.
                this.gameObject.transform.parent.DOLocalMoveX(2f, 2 * speed);
                this.gameObject.transform.parent.DOLocalMoveX(1.5f, 2 * speed).SetDelay(2 * speed);
            }
            // Schedules the next cycle 12 to 18 s later (8 to 12 scaled by 1.5); Invoke counts
            // scaled time, so slow motion stretches this.
            Invoke("KeepRotation", Random.Range(8f, 12f) * speed);
        }

        // Update is called once per frame
        void Update()
        {
            // Because && binds tighter than ||, this is a mouse press with relSpeed above zero
            // that passes the tutorial gate, or, outside the tutorial, doNotDie together with
            // gotHit; the second alternative does not check the mouse button.
            if (Input.GetMouseButtonDown(0) && NailItPinManager.Instance.relSpeed > 0 && (!GlobalData.isInTutorial || (GlobalData.isInTutorial && NailItTutorialCollider.gotHit)) || (!GlobalData.isInTutorial && NailItPinManager.Instance.doNotDie && NailItTutorialCollider.gotHit))
            {
                if (NailItPinManager.Instance.isToMove && GlobalData.isInGamePlay && !GlobalData.isInPause && NailItManager.Instance.hasStarted && !HasInvalidTouch())
                {
                    // hitPlatform is cleared here, so OnTriggerEnter can record the first platform
                    // touched during this swing.
                    hitPlatform = false;
                    NailItTutorialCollider.gotHit = false;
                    NailItPinManager.Instance.moveSpeed = NailItPinManager.CURRENT_MOVE_SPEED;
                    if (NailItGameModeManager.IsFinalMode (FinalGameMode.SHUFFLE)) {
                        NailItPlatformManager.Instance.canMove = true;

                    }
                    hammerAnimator.SetTrigger(HAMMER_HIT_KEY);
                    InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(false);
                    // The shadow dips to 80 % of its scale over 0.05 s and the second tween,
                    // delayed by 0.05 s, brings it back to the scale read before the dip.
                    Vector3 initScale = shadow.transform.localScale;
                    shadow.transform.DOScale(new Vector3(shadow.transform.localScale.x * 0.8f, shadow.transform.localScale.y * 0.8f, 1), 0.05f);
                    shadow.transform.DOScale(initScale, 0.08f).SetDelay(0.05f);
                    justTap = true;
                    
                }
            }
        }
        private bool HasInvalidTouch()
        {
            // True when the pointer is over an EventSystem object such as a UI button, so taps on
            // UI are not treated as swings.
            if (EventSystem.current.IsPointerOverGameObject())
            {
                return true;
            }
            return false;
        }
        private void FixedUpdate()
        {
            // Only in TIMER mode, a ray cast downward up to 5 units from child 1 against layerMask
            // places the shadow at the hit point; if nothing is hit the shadow keeps its last
            // position.
            if (NailItPinManager.gPlayMode == FinalGameMode.TIMER)
            {

                RaycastHit info;
                if (Physics.Raycast(transform.GetChild(1).transform.position, -Vector3.up, out info, 5, layerMask))
                {
                    shadow.transform.localPosition = info.point;
                }
            }
        }
        private void OnTriggerEnter(Collider info)
        {
            // Fetched before the layer checks; it is dereferenced only for layer 15 contacts.
            NailItTagManager tagManager = info.GetComponent<NailItTagManager>();
            // While production is stopped, during a failure or revival for example, contacts are
            // ignored entirely.
            if (!NailItPinManager.Instance.canProduce)
                return;
                
            if (info.gameObject.layer == 18)
            {
                if (!hitPlatform)
                {
                    // Only the first platform contact after a tap is kept; later contacts during
                    // the same swing do not replace it.
                    hitPlatformTransform = info.transform;
                }
                hitPlatform = true;
            }
            if (info.gameObject.layer == 15)
            {
                // Disabling the collider stops the same item from registering a second contact.
                info.GetComponent<Collider>().enabled = false;
                GameObject struckItem = info.gameObject;
                if (tagManager.tagType == Tags.Pin)
                {

                    Vector3 hitPos = struckItem.transform.position;
                    if (NailItPinManager.gPlayMode == FinalGameMode.TIMER)
                    {

                        // In COLOR mode only a pin whose object name equals colorPin's text is
                        // driven down; in other modes any pin is. Each is pushed to a random depth
                        // between 0.65 and 0.72 below zero over 0.08 s.
                        if (NailItGameModeManager.GetFinalMode() == FinalGameMode.COLOR && info.gameObject.name == NailItPinManager.Instance.colorPin.ToString())
                        {
                            hitPos.y = -0.7f;
                            struckItem.transform.DOMoveY(-Random.Range(0.65f, 0.72f), 0.08f);
                        }
                        else if (NailItGameModeManager.GetFinalMode() != FinalGameMode.COLOR)
                        {
                            hitPos.y = -0.7f;
                            struckItem.transform.DOMoveY(-Random.Range(0.65f, 0.72f), 0.08f);
                        }
                        if (info.transform.childCount > 0)
                        {
                            info.transform.GetChild(0).gameObject.SetActive(false);
                        }
                    }
                    else if (NailItPinManager.gPlayMode == FinalGameMode.MIX)
                    {
                        hitPos.y = 1.7f;
                        // In MIX the item sinks 2 units below its current local height over 0.15
                        // s.
                        info.transform.DOLocalMoveY(info.transform.localPosition.y - 2f, 0.15f);
                    }
                    if (NailItGameModeManager.GetFinalMode() == FinalGameMode.VANISH)
                    {
                        // Under VANISH the struck pin gets an opaque white material colour.
                        info.GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 1f);
                    }
                    else if(NailItGameModeManager.IsFinalMode (FinalGameMode.SHUFFLE)){
                        hitPos.y = -0.7f;
                        // The item list two levels up is told about the hit before the pin is
                        // pushed down in local space.
                        info.transform.parent.parent.GetComponent<NailItHorizontalItemList>().PinHit();
                        struckItem.transform.DOLocalMoveY( -Random.Range(0.44f, 0.52f), 0.08f);
                    }
                    if (NailItGameModeManager.GetFinalMode() == FinalGameMode.COLOR && info.gameObject.name == NailItPinManager.Instance.colorPin.ToString())
                    {
                        // Random.Range with ints excludes the upper bound, so 0 to 9 are drawn and
                        // 7 of 10 values pass: the particle plays on about 70 % of scored hits.
                        if (Random.Range(0, 10) < 7)
                        {
                            // Turning the particle off and on again restarts it even if it is
                            // still active from the previous hit.
                            hitParticle.SetActive(false);
                            hitParticle.SetActive(true);
                            hitPos.y = -0.7f;
                            hitParticle.transform.localPosition = hitPos;
                        }
                        SoundManager.PlaySound(NailItSoundClips.Instance.scoreCollect);
                    }


                    else if (NailItGameModeManager.GetFinalMode() != FinalGameMode.COLOR)
                    {


                        if (Random.Range(0, 10) < 7)
                        {
                            hitParticle.SetActive(false);
                            hitParticle.SetActive(true);
                            hitPos.y = -0.7f;
                            hitParticle.transform.localPosition = hitPos;
                        }
                        SoundManager.PlaySound(NailItSoundClips.Instance.scoreCollect);
                    }

                }
                else if (tagManager.tagType == Tags.Bottle)
                {

                    // Both children are turned off and child 1 is turned on again, so the broken
                    // version replaces the intact one and restarts if it was already showing.
                    info.transform.GetChild(0).gameObject.SetActive(false);
                    info.transform.GetChild(1).gameObject.SetActive(false);
                    if (NailItGameModeManager.GetFinalMode() == FinalGameMode.MIX)
                    { info.transform.GetChild(1).GetChild(0).gameObject.SetActive(false); }

                    info.transform.GetChild(1).gameObject.SetActive(true);
                    SoundManager.PlaySound(NailItSoundClips.Instance.glassBreak);
                }
                else if (tagManager.tagType == Tags.Bulb)
                {

                    info.transform.GetChild(0).gameObject.SetActive(false);
                    info.transform.GetChild(1).gameObject.SetActive(false);
                    info.transform.GetChild(1).gameObject.SetActive(true);
                    if (NailItGameModeManager.GetFinalMode() == FinalGameMode.MIX)
                    { info.transform.GetChild(1).GetChild(0).gameObject.SetActive(false); }

                    SoundManager.PlaySound(NailItSoundClips.Instance.glassBreak);
                }

                // These flags sit outside the tag checks, so bottles and bulbs on this layer score
                // like pins; in COLOR mode an item with the wrong name sets neither flag, so
                // CheckHit treats that swing as a miss.
                if (NailItGameModeManager.GetFinalMode() == FinalGameMode.COLOR && info.gameObject.name == NailItPinManager.Instance.colorPin.ToString())
                {
                    isHitted = true;
                    hitBy = HitBy.PIN;
                }



                else if (NailItGameModeManager.GetFinalMode() != FinalGameMode.COLOR)
                {
                    isHitted = true;
                    hitBy = HitBy.PIN;
                }

                if (bigHammer)
                {
                    // With the integer range this passes for 6 of 10 values, about a 60 % chance
                    // of a small camera shake.
                    if (Random.Range(0, 10) < 6)
                    {
                        Camera.main.GetComponent<CameraShake>().ShakeCamera(0.1f, 0.08f, 0.005f);
                    }
                }
            }
            // Layers 17, 21, 16 and 19 are handled as star, life, spikes and powerup; each writes
            // the single hitBy field, so when one swing touches several items the last contact
            // decides what CheckHit does.
            if (info.gameObject.layer == 17)
            {
                info.GetComponent<BoxCollider>().enabled = false;
                info.transform.GetChild(0).gameObject.SetActive(false);

                GameObject tempStarParticle = Instantiate(NailItPinManager.Instance.starParticle);
                tempStarParticle.SetActive(true);
                tempStarParticle.transform.position = info.gameObject.transform.position;
                // The spawned copy removes itself after 4 s; the life and powerup copies below go
                // after 2 s.
                Destroy(tempStarParticle, 4f);
                isHitted = true;
                hitBy = HitBy.STAR;
            }
            if (info.gameObject.layer == 21)
            {
                info.GetComponent<BoxCollider>().enabled = false;
                info.transform.GetChild(0).gameObject.SetActive(false);
                SoundManager.PlaySound(NailItSoundClips.Instance.lifeCollect);
                GameObject tempLifeParticle = Instantiate(NailItPinManager.Instance.lifeParticle);
                tempLifeParticle.SetActive(true);
                tempLifeParticle.transform.position = info.gameObject.transform.position;
                Destroy(tempLifeParticle, 2f);
                isHitted = true;
                hitBy = HitBy.LIFE;
            }
            if (info.gameObject.layer == 16)
            {
                isHitted = true;
                hitBy = HitBy.SPIKES;
                info.GetComponent<BoxCollider>().enabled = false;
                info.transform.GetChild(0).gameObject.SetActive(false);
                SoundManager.PlaySound(NailItSoundClips.Instance.blast);
                if (bigHammer)
                {
                    // With bigHammer set the spike object is only hidden, and the explosion and
                    // camera shake are skipped.
                    info.gameObject.SetActive(false);
                }
                else
                {
                    NailItPinManager.Instance.bombExplosion.transform.position = info.transform.position;
                    // Off then on restarts the shared explosion object at the spike's position.
                    NailItPinManager.Instance.bombExplosion.SetActive(false);
                    NailItPinManager.Instance.bombExplosion.SetActive(true);
                    Camera.main.GetComponent<CameraShake>().ShakeCamera(0.2f, 0.1f, 0.004f);
                }
            }
            if (info.gameObject.layer == 19)
            {
                isHitted = true;
                hitBy = HitBy.POWERUP;
                info.GetComponent<BoxCollider>().enabled = false;
                info.transform.GetChild(0).gameObject.SetActive(false);
                GameObject tempPWParticle = Instantiate(NailItPinManager.Instance.pwParticle);
                tempPWParticle.SetActive(true);
                tempPWParticle.transform.position = info.gameObject.transform.position;
                Destroy(tempPWParticle, 2f);
                SoundManager.PlaySound(NailItSoundClips.Instance.slowdown);
            }
        }
        IEnumerator IE_LEVELOVER()
        {
            // Gives the celebration particles time to play before the level is reported as won.
            yield return Wait.WAIT_FOR_TWO_SECOND;
            LevelManager.LevelOver(true);
        }
        /// <summary>
        /// Consumes the result recorded by OnTriggerEnter; if nothing was recorded and the level is
        /// not complete, the swing counts as a miss and GO runs.
        /// </summary>
        public void CheckHit()
        {
            if (isHitted)
            {
                isHitted = false;
                if (hitBy == HitBy.PIN)
                {
                    ScoreManager.UpdateScore(1);
                    if (LevelManager.IsInLevel)
                    {
                        levelScore--;
                        InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>().score.text = levelScore.ToString ();
                        // The target comes from levelProperties at CurrentLevelNumber - 1, so
                        // level 3 reads index 2; the level ends when the total score equals that
                        // value exactly.
                        if (NailItLevelManager.instance.levelProperties[LevelManager.CurrentLevelNumber - 1].score == ScoreManager.Score)
                        {
                            // Production is stopped at once so nothing new appears during the
                            // two-second wait in IE_LEVELOVER.
                            NailItPinManager.Instance.levelComplete = true;
                            NailItPinManager.Instance.canProduce = false;
                            celebrationParticleObj.SetActive(true);
                            StartCoroutine(IE_LEVELOVER());
                        }
                    }
                    if (bigHammer)
                    {
                        bigHammerFound--;
                        if (bigHammerFound <= 0)
                        {
                            Invoke("Reset", 0.05f);
                        }
                    }
                    // This is a separate test from bigHammer; at the 0.7 time scale set by a
                    // powerup it does not apply, since 0.7 is above 0.5.
                    if (Time.timeScale <= 0.5f)
                    {
                        bigHammerFound--;
                        if (bigHammerFound <= 0)
                        {
                            Invoke("Reset", 0.05f);
                        }
                    }
                    // isRotating keeps KeepRotation from being started a second time once the high
                    // score has passed 10.
                    if (ScoreManager.GetHighScore() > 10 && !isRotating && !GlobalData.isInTutorial)
                    {

                        isRotating = true;
                        KeepRotation();
                    }


                }
                else if (hitBy == HitBy.STAR)
                {
                    NailItManager.RubyScoreIncreaseEvent();
                    CurrencyManager.UpdateCurrency(1);
                    SoundManager.PlaySound(NailItSoundClips.Instance.giveStar);

                }
                else if (hitBy == HitBy.SPIKES)
                {
                    if (!bigHammer)
                    {
                        StartCoroutine(GOBySpike());
                    }
                }

                
                else if (hitBy == HitBy.POWERUP)
                {
                    // Invoke uses scaled time, so the 2.5 s before Reset lasts about 3.6 real
                    // seconds at a scale of 0.7.
                    Time.timeScale = 0.7f;
                    Invoke("Reset", 2.5f);
                }
                else if (hitBy == HitBy.LIFE)
                {
                    NailItPinManager.Instance.lifeFound = true;
                    lifeUI.SetActive(true);
                    lifeUI.GetComponent<NailItZoomAnim>().enabled = true;
                    lifeUI.GetComponent<NailItZoomAnim>().PlayAnim();
                    lifeUI.transform.localScale = new Vector3(1f, 1f, 1f);
                    // The life icon is shown at a fixed corner position; PlayLifeAnimation starts
                    // from the same point when the life is used.
                    lifeUI.transform.localPosition = new Vector2(-275f, 464f);
                }
            }
            
            else if (!NailItPinManager.Instance.levelComplete)
            {
                StartCoroutine(GO());
            }
            // Cleared on every path so a later call cannot act on an old result.
            hitBy = HitBy.NONE;
        }
        void PlayLifeAnimation()
        {
            lifeUI.GetComponent<NailItZoomAnim>().enabled = false;
            lifeUI.transform.localScale = new Vector3(1f, 1f, 1f);
            lifeUI.transform.localPosition = new Vector2(-275f, 464f);
            // The icon moves from the corner to the centre over 0.3 s with an overshooting ease,
            // and the heartbeat sound plays when it arrives.
            lifeUI.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.3f).SetEase(Ease.OutBack).OnComplete(()=>{
                SoundManager.PlaySound (NailItSoundClips.Instance.heartbeat);
            });
            lifeUI.GetComponent<Animator>().SetTrigger("PlayAnim");
        }
        public IEnumerator Reverse(float speed, float duration)
        {
            // Guards against a second overlapping revival while this coroutine is still running.
            if (inReverse)
                yield break;
            inReverse = true;
            NailItPinManager.Instance.fromRevival = 2;
            NailItPinManager.Instance.canProduce = false;
            gotLife = true;
            PlayLifeAnimation();
            // In SHUFFLE mode the hammer keeps its current position and rotation.
            if (!NailItGameModeManager.IsFinalMode(FinalGameMode.SHUFFLE))
            {
                this.transform.localPosition = initPosition;
                this.transform.localEulerAngles = initRotation;
            }
            // Scaled seconds; GO and GOBySpike have already set the time scale to 1, so this is
            // 1.3 real seconds in those paths.
            yield return new WaitForSeconds(1.3f);
            lifeUI.SetActive(false);
            whackBroken.gameObject.SetActive(false);
            NailItPinManager.Instance.isToMove = true;
            NailItPinManager.Instance.relSpeed *= -speed;
            NailItPinManager.Instance.canProduce = false;
            NailItPinManager.Instance.relSpeed = 1f;
            // Every pooled pin, bottle and bulb is turned off and the active-pin count is set to
            // zero, so the board starts empty.
            foreach (GameObject obj in NailItPinManager.Instance.pinList)
            {
                NailItPinManager.Instance.currentPins = 0;
                obj.SetActive(false);
            }
            foreach (GameObject obj in NailItPinManager.Instance.bottleList)
            {
                NailItPinManager.Instance.currentPins = 0;
                obj.SetActive(false);
            }
            foreach (GameObject obj in NailItPinManager.Instance.bulbList)
            {
                NailItPinManager.Instance.currentPins = 0;
                obj.SetActive(false);
            }
            // The pin manager drops 6 units over 0.25 s, then snaps back to the origin; production
            // resumes only in this callback, after the holes have been hidden.
            NailItPinManager.Instance.gameObject.transform.DOLocalMoveY(-6f, 0.25f).OnComplete(() => {
                NailItPinManager.Instance.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                NailItPinManager.Instance.canProduce = true;
                foreach (GameObject obj in NailItPinManager.Instance.holeList)
                {
                    obj.SetActive(false);
                    obj.transform.GetChild(1).gameObject.SetActive(false);
                }
            });
            foreach (GameObject obj in NailItPinManager.Instance.spikesList)
            {
                // Spikes, stars, powerups and lives are parked at -1000, -1000 and turned off.
                obj.transform.localPosition = new Vector3(-1000f, -1000f);
                obj.SetActive(false);
            }
            foreach (GameObject obj in NailItPinManager.Instance.starList)
            {
                obj.transform.localPosition = new Vector3(-1000f, -1000f);
                obj.SetActive(false);
            }
            foreach (GameObject obj in NailItPinManager.Instance.pwList)
            {
                obj.transform.localPosition = new Vector3(-1000f, -1000f);
                obj.SetActive(false);
            }
            foreach (GameObject obj in NailItPinManager.Instance.lifeList)
            {
                obj.transform.localPosition = new Vector3(-1000f, -1000f);
                obj.SetActive(false);
            }
            // Clearing lifeFound means the next failure ends the game unless another life is
            // collected.
            NailItPinManager.Instance.lifeFound = false;

            NailItPinManager.Instance.ResetDelayTime();
            // The flag is cleared before the tween above finishes, so the guard covers only the
            // part up to here.
            inReverse = false;
            NailItPinManager.Instance.lastScore = ScoreManager.GetLastScore();
            NailItPinManager.Instance.noLife = false;
            // Each revival raises the score needed for the next life by 200.
            NailItPinManager.Instance.scoreToGetLife += 200;
            if (NailItGameModeManager.IsFinalMode(FinalGameMode.SHUFFLE) ){
                NailItPlatformManager.Instance.LifeUsed();
            }

        }

        void ResetTimeGradually()
        {
            // Raises the scale by 0.05 every 0.04 s until it reaches 1; from 0.7 this takes about
            // six steps.
            Time.timeScale += 0.05f;
            if (Time.timeScale < 1f)
            {
                Invoke("ResetTimeGradually", 0.04f);
            }
        }
        void Reset()
        {
            bigHammer = false;
            // The counter goes back to 6 so the next run starts with six counted hits.
            bigHammerFound = 6;
            if (Time.timeScale < 1f)
            {
                Invoke("ResetTimeGradually", 0.04f);
            }
            this.gameObject.transform.GetChild(2).gameObject.SetActive(false);
            // Child 1 gets this fixed scale back and the shadow returns to 5, 5, 1.
            this.gameObject.transform.GetChild(1).localScale = new Vector3(0.7f, 0.55f, 0.85f);
            shadow.transform.localScale = new Vector3(5f, 5f, 1f);
        }
        IEnumerator GOBySpike()
        {

            Time.timeScale = 1f;
            NailItPinManager.Instance.canProduce = false;
            shadow.SetActive(false);
            // Pauses the tweens whose target is the parent, which halts a slide started by
            // KeepRotation.
            DOTween.Pause(this.gameObject.transform.parent);
            cameraOb.transform.DOShakePosition(0.2f, 0.2f, 10);
            NailItPinManager.Instance.isToMove = false;
            // The broken sprite is placed where the shadow was, that is, under the hammer.
            brokenSprite.transform.localPosition = shadow.transform.localPosition;
            if (NailItGameModeManager.GetFinalMode() != FinalGameMode.MIX && !NailItGameModeManager.IsFinalMode(FinalGameMode.SHUFFLE))
            {
                brokenSprite.SetActive(true);
            }
            else
            {
                if (!NailItGameModeManager.IsFinalMode (FinalGameMode.SHUFFLE)) {

                    // In MIX the whackBroken marker appears only if a platform was touched during
                    // this swing, at that platform's parent position.
                    if (hitPlatform)
                    {
                        whackBroken.gameObject.SetActive(true);
                        whackBroken.localPosition = hitPlatformTransform.parent.localPosition;

                    }
                }
            }
            if (NailItGameModeManager.IsFinalMode (FinalGameMode.SHUFFLE)&&hitPlatformTransform!= null) {
                // In SHUFFLE the NailItSinglePlatform three levels above the touched collider
                // shows its broken object; this needs a platform to have been recorded at some
                // point.
                hitPlatformTransform.parent.parent.parent.GetComponent<NailItSinglePlatform> ().broken.gameObject.SetActive (true);
            }
            yield return new WaitForSeconds(1f);
            // After the one-second pause a stored life turns the failure into a revival and ends
            // this coroutine early.
            if (NailItPinManager.Instance.lifeFound)
            {
                brokenSprite.SetActive(false);
                shadow.SetActive(true);
                StartCoroutine(Reverse(2.5f, 0.5f));
                yield break;
            }
            else
            {
                if (LevelManager.IsInLevel)
                {
                    // In level play a loss is reported only if the level has not already been
                    // completed.
                    if (!LevelManager.IsLevelComplete)
                    {
                        LevelManager.LevelOver(false);
                    }

                }
                else
                {
                    NailItManager.GameOverEvent();
                }
            }
            yield return null;
        }


        IEnumerator GO()
        {

            Time.timeScale = 1f;
            NailItPinManager.Instance.canProduce = false;
            shadow.SetActive(false);
            DOTween.Pause(this.gameObject.transform.parent);
            SoundManager.PlaySound(NailItSoundClips.Instance.charFail);
            cameraOb.transform.DOShakePosition(0.2f, 0.2f, 10);
            brokenSprite.transform.localPosition = shadow.transform.localPosition;
            // Under VANISH the pin manager's SetAllFixed is called as part of the failure.
            if (NailItGameModeManager.GetFinalMode() == FinalGameMode.VANISH)
            {
                NailItPinManager.Instance.SetAllFixed();
            }
            if (NailItGameModeManager.IsFinalMode (FinalGameMode.SHUFFLE)&&hitPlatformTransform!= null) {
                hitPlatformTransform.parent.parent.parent.GetComponent<NailItSinglePlatform> ().broken.gameObject.SetActive (true);
            }
            if (NailItGameModeManager.GetFinalMode() != FinalGameMode.MIX && !NailItGameModeManager.IsFinalMode(FinalGameMode.SHUFFLE))
            {
                brokenSprite.SetActive(true);
                // Outside MIX and SHUFFLE the particle effect plays and is then moved to the
                // shadow's position.
                pe.gameObject.SetActive(true);
                pe.PlayEffect();
                pe.transform.localPosition = shadow.transform.localPosition;
            }
            else
            {
                if (!NailItGameModeManager.IsFinalMode (FinalGameMode.SHUFFLE)) {
                    if (hitPlatform)
                    {
                        whackBroken.gameObject.SetActive (true);
                        whackBroken.localPosition = hitPlatformTransform.parent.localPosition;
                    } else
                    {
                        // In MIX, when no platform was touched, child 1 of every hole is turned
                        // on.
                        foreach (GameObject obj in NailItPinManager.Instance.holeList)
                        {
                            obj.transform.GetChild (1).gameObject.SetActive (true);
                        }
                    }
                }
            }
            NailItPinManager.Instance.isToMove = false;
            yield return new WaitForSeconds(1f);
            // Same branch as in GOBySpike: a stored life leads to Reverse after the effect is
            // hidden, otherwise the level or run ends.
            if (NailItPinManager.Instance.lifeFound)
            {
                brokenSprite.SetActive(false);
                shadow.SetActive(true);
                pe.gameObject.SetActive(false);
                StartCoroutine(Reverse(2.5f, 0.5f));
                yield break;
            }
            else
            {
                if (LevelManager.IsInLevel)
                {
                    LevelManager.LevelOver(false);
                }
                else
                {
                    NailItManager.GameOverEvent();
                }
            }
            yield return null;
        }
    }
}
