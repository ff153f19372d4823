/*
 * Drives one stair of a stacking game whose behaviour branches on the static
 * DroppleGameModeManager.DROPPLE_GAME_MODE, which is re-read on every call. OnEnable resets the
 * per-mode state, SetPosition places the Body at its start offset or angle, and Update slides or
 * rotates the Body each frame while isToMove is set. When the player stops the stair,
 * SetToFixPosition judges the final position, angle or colour phase, sets match and may flag the
 * ball to fall fast. In slash mode, SetFixedStairScale trims the stair against the previous one
 * and spawns rubble. CheckQuickSpawn shares a static spawn gap that SetPosition reads, so it
 * should be called before SetPosition.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Dropple
{
    /// <summary>
    /// Root stairs (isRoot) skip colour setup, start placement, random scaling and per-frame
    /// movement, so they stay where they were put.
    /// </summary>
    public class DroppleStair : MonoBehaviour
    {
        public static bool stopIEnumerator;
        /// <summary>
        /// Cached in Awake.
        /// </summary>
        public Transform _transform;
        public MeshRenderer meshRenderer;
        public MeshFilter meshFilter;
        public Rigidbody rb;
        public BoxCollider boxCollider;
        /// <summary>
        /// Seconds per unit of travel along z, re-rolled on every enable; Move divides deltaTime by
        /// it. SetPosition also uses the raw value as the start z or angle when two spawns come
        /// within 200 ms.
        /// </summary>
        public float moveDuration;
        public float lastMoveDuration;
        public bool isToMove;
        public bool isRoot;
        public DroppleStairBox stairBox;
        public GameObject Body;
        public DroppleNode node;
        public DroppleRuby ruby;
        /// <summary>
        /// Start offset along local z, chosen per mode in SetPosition.
        /// </summary>
        float zPos;
        /// <summary>
        /// Shared by every stair. The first CheckQuickSpawn measures from the default DateTime.
        /// </summary>
        static System.DateTime lastTimeToSpawn;
        /// <summary>
        /// Milliseconds between the last two CheckQuickSpawn calls. SetPosition only uses the
        /// random start when this is above 200.
        /// </summary>
        static int msBetweenTwoSpawns;
        [HideInInspector]
        public bool stairFixedInTutorial;
        [Header("One Chance Mode")]
        public OneChanceSpawnPosition spawnPosition;
        /// <summary>
        /// Both are set in Move for one-chance mode only, and factor is re-rolled every frame.
        /// </summary>
        float randomMovementSpeed;
        float factor;
        [Header("Slash Mode")]
        public bool isMainRoot;
        public DroppleRubble rubble;
        /// <summary>
        /// Perfect placements beyond this combo count start widening the stair again.
        /// </summary>
        const int COMBO_START_GAIN = 3;
        /// <summary>
        /// Width regained per perfect placement past the combo threshold. Also the largest z gap
        /// that the default branch of SetToFixPosition snaps to the fixed stair.
        /// </summary>
        const float STACK_BOUNDS_GAIN = 0.2f;
        const float BOUNDS_SIZE = 1f;
        /// <summary>
        /// Largest z offset in SetFixedStairScale that still counts as perfect. Also reused as the
        /// DOTween snap duration in seconds.
        /// </summary>
        const float ERROR_MARGIN = 0.1f;
        /// <summary>
        /// Only y is used: the remaining width of the stair along z in slash mode, capped at
        /// BOUNDS_SIZE.
        /// </summary>
        Vector2 stairBounds;
        [Header("Flip Mode")]
        public DroppleLand land;
        public bool match;
        /// <summary>
        /// Sign of the z travel, always set to +1 or -1 in this class.
        /// </summary>
        public float moveDirection = 1f;
        float zRot;
        [HideInInspector]
        public float rotation = 250f;
        float setPosZ;
        [Header("Spike Mode")]
        public DroppleObstacles obstacles;
        public bool isToShowDiamond;
        [Header("Wave Mode")]
        float moveRotation;
        [Header("Color Mode")]
        public bool lerpColor = true;
        public Color stairColor;
        /// <summary>
        /// These three flags describe the phase of the colour cycle. _ColorLerp writes them and
        /// SetToFixPosition reads them.
        /// </summary>
        bool fullStairMovementColor;
        public bool fullFixedColor;
        public bool _rightFractionColor;
        float colorChangingDuration;
        float colorStayDuration;
        /// <summary>
        /// Created once per enable and reused for both hold phases of every cycle.
        /// </summary>
        WaitForSeconds colorStayWait;
        /// <summary>
        /// Handle kept so that StopColorLerp can halt the running cycle.
        /// </summary>
        Coroutine colorLerp;

        public DroppleStair()
        {
        }

        void Awake()
        {
            _transform = transform;
        }

        void OnEnable()
        {
            // Runs on every enable, so a reused stair starts with fresh durations, colour state
            // and slash-mode transforms.
            OnEnableWork();
        }

        void OnEnableWork()
        {
            if (GlobalData.isInTutorial)
            {
                stairFixedInTutorial = false;
            }
            isToMove = false;
            // The duration is drawn before the colour branch, so every mode, roots included, gets
            // a new travel speed.
            moveDuration = Random.Range(DroppleDifficulty.MIN_STAIR_MOVE_DURATION, DroppleDifficulty.MAX_STAIR_MOVE_DURATION);
            // Colour setup needs the colour bank and applies only to non-root stairs.
            if (DroppleColorBank.Instance != null && !isRoot)
            {
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.COLOR)
                {
                    // Colour mode changes colour over 0.3–0.4 s and holds each end colour for
                    // 0.05–0.25 s. The cycle itself only begins when SetPosition calls
                    // StartColorLerp.
                    colorChangingDuration = Random.Range(0.3f, 0.4f);
                    colorStayDuration = Random.Range(0.05f, .25f);
                    colorStayWait = new WaitForSeconds(colorStayDuration);
                    colorLerp = null;
                    match = false;
                    lerpColor = true;
                }
                else
                {
                    // Every other mode shows the movement colour at once. SetColorWithGlow later
                    // fades from that same colour.
                    SetColor(DroppleColorBank.Instance.stairMovementColor);
                }
            }
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.FLIP ||
                DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.WAVE ||
                DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIN)
            {
                // Uses the integer overload, so the speed is a whole number from 250 to 349.
                rotation = Random.Range(250, 350);
                match = false;
            }
            // Slash mode shrinks and moves Body and rubble in SetFixedStairScale, so both are
            // reset to unit transforms here. Body is left inactive, and Update will not move it
            // until it is active again.
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SLASH && !isMainRoot)
            {
                Body.transform.localPosition = PV.V_0_0_0;
                Body.transform.localRotation = PV.QUATERNION_IDENTITY;
                Body.transform.localScale = PV.V_1_1_1;
                Body.SetActive(false);
                if (rubble != null)
                {
                    rubble.transform.localPosition = PV.V_0_0_0;
                    rubble.transform.localRotation = PV.QUATERNION_IDENTITY;
                    rubble.transform.localScale = PV.V_1_1_1;
                    rubble.gameObject.SetActive(false);
                }
            }
            // Restores the full width of 1 before any trimming.
            stairBounds = PV.V_1_1;
        }

        public static void CheckQuickSpawn()
        {
            // Example: calls at 10:00:00.000 and 10:00:00.150 store 150, which is not above 200,
            // so the next SetPosition falls back to moveDuration.
            var now = System.DateTime.Now;
            System.TimeSpan span = now - lastTimeToSpawn;
            lastTimeToSpawn = now;
            msBetweenTwoSpawns = (int)span.TotalMilliseconds;
        }

        /// <summary>
        /// Chooses the start offset or angle per mode. The later FLIP, WAVE and SPIN blocks run
        /// after the z chosen by the fallback branch and reset the position to zero.
        /// </summary>
        public void SetPosition()
        {
            if (!isRoot)
            {
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.COLOR)
                {
                    Body.transform.localPosition = PV.V_0_0_0;
                    // Colour mode never moves the Body: it stays centred while its colour cycles.
                    StartColorLerp();
                }
                else if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SLASH)
                {
                    // Slash mode starts at the z given by the gameplay stair count. The stair
                    // moves toward +z from zero or below, otherwise toward -z.
                    zPos = DroppleGamePlay.Instance.stairCount;
                    moveDirection = zPos <= 0f ? 1 : -1;
                    Body.transform.localPosition = new Vector3(0, 0, zPos);
                }
                else
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.ONE_CHANCE)
                {
                    // One-chance starts anywhere in the spawn range. Only starts at or below -0.75
                    // move toward +z.
                    zPos = Random.Range(spawnPosition.spawnMinPos, spawnPosition.spawnMaxPos);
                    moveDirection = zPos <= -0.75f ? 1 : -1;
                    Body.transform.localPosition = new Vector3(0, 0, zPos);

                }
                else
                {
                    // The default start is random in [-1, 1] and moves toward the centre. For
                    // example, zPos 0.4 gives moveDirection -1.
                    zPos = Random.Range(-1f, 1f);
                    moveDirection = zPos <= 0f ? 1 : -1;
                    Body.transform.localPosition = new Vector3(0, 0, msBetweenTwoSpawns > 200 ? zPos : moveDuration);
                }
                // Vanish starts slightly translucent at 0.8 alpha. Reading meshRenderer.material
                // gives this renderer its own material copy.
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.VANISH)
                {
                    Color color = meshRenderer.material.color;
                    meshRenderer.material.color = new Color(color.r, color.g, color.b, 0.8f);
                }
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.FLIP)
                {
                    // An integer angle from 0 to 359. As with z above, a quick spawn uses
                    // moveDuration as the angle instead.
                    zRot = Random.Range(0, 360);
                    Body.transform.localPosition = PV.V_0_0_0;
                    Body.transform.localEulerAngles = new Vector3(0, 0, msBetweenTwoSpawns > 200 ? zRot : moveDuration);
                }
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.WAVE ||
                    DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIN)
                {
                    // Random.Range(0, 2) yields 0 or 1, so each direction has an even chance.
                    moveRotation = Random.Range(0, 2) == 0 ? 1 : -1;
                    Body.transform.localPosition = PV.V_0_0_0;
                }
            }
        }

        /// <summary>
        /// Gives the stair a random depth from 0.35 to 1. The ruby's z scale is divided by the same
        /// factor, so a factor of 0.5 doubles the ruby's z.
        /// </summary>
        public void SetActiveStairScale()
        {
            if (!isRoot)
            {
                float widthFactor = Random.Range(0.35f, 1f);

                Body.transform.localScale = new Vector3(Body.transform.localScale.x, Body.transform.localScale.y, widthFactor);
                
                ruby.transform.localScale = 
                    new Vector3(ruby.transform.localScale.x, ruby.transform.localScale.y, ruby.transform.localScale.z / widthFactor);
            }
        }

        /// <summary>
        /// Copies the previous stair's depth so a new slash-mode stair starts as wide as what is
        /// left. The main root is left as it is.
        /// </summary>
        public void SetActiveStairScale(DroppleStair lastStair)
        {
            if (!isMainRoot)
            {
                Body.transform.localScale =
                    new Vector3(Body.transform.localScale.x, Body.transform.localScale.y, lastStair.Body.transform.localScale.z);
            }
        }

        /// <summary>
        /// Slash-mode placement. diff is the z gap to the previous stair, and the width starts from
        /// the last active stair's z scale. A gap over 0.1 trims the width by the gap. A smaller
        /// gap counts as perfect and can regrow the width.
        /// </summary>
        public void SetFixedStairScale(DroppleStair lastStair)
        {
            var stairBody = Body.transform;
            var lastStairBody = lastStair.Body.transform;

            float diff = lastStairBody.localPosition.z - stairBody.localPosition.z;
            stairBounds.y = DroppleStairManager.Instance.lastActiveStair.Body.transform.localScale.z;

            // Example: the last stair is at z 0 with width 1 and this one is at 0.3. Then diff is
            // -0.3, the width becomes 0.7, and the new centre is (0 + 0.3) / 2 = 0.15, the middle
            // of the overlap [-0.2, 0.5].
            if (Mathf.Abs(diff) > ERROR_MARGIN)
            {
                DroppleGamePlay.Instance.combo = 0;
                if (!DroppleGamePlay.Instance.stairOutOfBound)
                {
                    // The freeze sound is skipped once the stack has already gone out of bounds.
                    SoundManager.PlaySound(DroppleSoundClips.Instance.freezeSound);
                }
                stairBounds.y -= Mathf.Abs(diff);
                // When nothing overlaps, the whole stack falls, the ball is flagged to drop fast,
                // and no rubble or resizing follows.
                if (stairBounds.y <= 0f)
                {
                    DroppleBallManager.isFastFallBall = true;
                    DroppleGamePlay.Instance.stairOutOfBound = true;
                    DroppleStairManager.Instance.FallStairBody();
                    DroppleStairManager.Instance.FallRuby();
                    return;
                }
                // By precedence this is last.z + this.z / 2. Subtracting last.z / 2 below leaves
                // the midpoint of the two z positions.
                float centreOffset = lastStairBody.localPosition.z + stairBody.localPosition.z / 2f;

                // The rubble piece is |diff| deep. It is placed at the stair's outer edge: on the
                // +z side when the stair's z is zero or more, otherwise on the -z side.
                rubble.CreateRubble(
                    new Vector3(lastStairBody.localPosition.x, lastStairBody.localPosition.y,
                    stairBody.localPosition.z >= 0f ? stairBody.localPosition.z + (stairBody.localScale.z / 2) : stairBody.localPosition.z - (stairBody.localScale.z / 2)),
                    new Vector3(stairBody.localScale.x, stairBody.localScale.y, Mathf.Abs(diff)));

                rubble.gameObject.SetActive(true);
                rubble.SetColorWithGlow(DroppleStairManager.Instance.stairColor);
                stairBody.localScale = new Vector3(stairBody.localScale.x, stairBody.localScale.y, stairBounds.y);

                if(ruby != null)
                {
                    // Inverse of the Body depth, so a body trimmed to 0.7 gives the ruby a z scale
                    // of about 1.43.
                    ruby.gameObject.transform.localScale =
                        new Vector3(ruby.gameObject.transform.localScale.x, ruby.gameObject.transform.localScale.y, 1 / Body.transform.localScale.z);
                }
                stairBody.localPosition = new Vector3(
                    lastStairBody.localPosition.x,
                    stairBody.localPosition.y,
                    centreOffset - (lastStairBody.localPosition.z / 2f));

            }
            else
            {
                // Within the margin: the combo grows, and combos 1 to 3 each play their own sound.
                DroppleGamePlay.Instance.combo++;
                DroppleBonusScoreHandler.Instance.ShowBonusEffect();

                if (DroppleGamePlay.Instance.combo <= COMBO_START_GAIN)
                {
                    if (DroppleGamePlay.Instance.combo == 1)
                    {
                        SoundManager.PlaySound(DroppleSoundClips.Instance.prefect01Sound);
                    }
                    else if (DroppleGamePlay.Instance.combo == 2)
                    {
                        SoundManager.PlaySound(DroppleSoundClips.Instance.prefect02Sound);
                    }
                    else if (DroppleGamePlay.Instance.combo == 3)
                    {
                        SoundManager.PlaySound(DroppleSoundClips.Instance.prefect03Sound);
                    }
                }

                if (DroppleGamePlay.Instance.combo > COMBO_START_GAIN)
                {
                    SoundManager.PlaySound(DroppleSoundClips.Instance.bonusSound);

                    // Example: at combo 4 a width of 0.7 becomes 0.9. The next perfect gives 1.1,
                    // which is capped to 1.
                    stairBounds.y += STACK_BOUNDS_GAIN;

                    if (stairBounds.y > BOUNDS_SIZE)
                    {
                        stairBounds.y = BOUNDS_SIZE;
                    }

                    float centreOffset = lastStairBody.localPosition.z + stairBody.localPosition.z / 2f;

                    stairBody.localScale = new Vector3(stairBody.localScale.x, stairBody.localScale.y, stairBounds.y);
                    if (ruby != null)
                    {
                        ruby.gameObject.transform.localScale =
                            new Vector3(ruby.gameObject.transform.localScale.x, ruby.gameObject.transform.localScale.y, 1 / Body.transform.localScale.z);
                    }
                    stairBody.localPosition = new Vector3(
                        lastStairBody.localPosition.x,
                        stairBody.localPosition.y,
                        centreOffset - (lastStairBody.localPosition.z / 2f));
                }

                // This runs for every perfect placement after the block above. The stair ends
                // exactly at the previous stair's z and replaces the midpoint set there.
                stairBody.localPosition = new Vector3(
                    lastStairBody.localPosition.x,
                    stairBody.localPosition.y,
                lastStairBody.localPosition.z);
            }
        }

        /// <summary>
        /// Fades from the movement colour to the given colour over 0.5 s. A non-null mesh only
        /// redirects the fade to the land renderer.
        /// </summary>
        public void SetColorWithGlow(Color color, Mesh mesh = null)
        {
            StartCoroutine(_SettingColor(color, mesh));
        }

        /// <summary>
        /// Sets the colour at once. Vanish mode or a null mesh recolours this renderer, and a mesh
        /// in flip mode recolours the land. Any other mode with a mesh changes nothing.
        /// </summary>
        public void SetColor(Color color, Mesh mesh = null)
        {
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.VANISH)
            {
                meshRenderer.material.color = color;
            }
            else
            if (mesh == null)
            {
                meshRenderer.material.color = color;
            }
            else
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.FLIP)
            {
                land.SetColorWithGlow(color);
            }
        }

        /// <summary>
        /// Outside the tutorial, the ruby is first hidden and then shown with a 1-in-4 chance,
        /// since Random.Range(0, 4) returns 0 to 3.
        /// </summary>
        public void SetDiamondStatus()
        {
            if (ruby != null && !GlobalData.isInTutorial)
            {
                ruby.gameObject.SetActive(false);
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIKE)
                {

                    // In spike mode the roll is also stored in isToShowDiamond and passed to the
                    // obstacles.
                    int rubyRoll = Random.Range(0, 4);
                    if (rubyRoll == 0)
                    {
                        ruby.gameObject.SetActive(true);
                        isToShowDiamond = true;
                        SetObstacleStatus();
                    }
                    else
                    {
                        isToShowDiamond = false;
                        SetObstacleStatus();
                    }
                }
                else
                {
                    ruby.gameObject.SetActive(Random.Range(0, 4) == 0 ? true : false);
                }
                // Keeps the slash-mode ruby at the inverse of the Body depth, as in
                // SetFixedStairScale.
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SLASH)
                {
                    ruby.gameObject.transform.localScale =
                        new Vector3(ruby.gameObject.transform.localScale.x, ruby.gameObject.transform.localScale.y, 1 / Body.transform.localScale.z);

                }
            }
            // In the tutorial the random roll is skipped, and spike mode shows the fixed tutorial
            // spikes instead.
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIKE && GlobalData.isInTutorial && obstacles != null)
            {
                obstacles.ActiveTutorialSpikes();
            }
        }

        public void SetObstacleStatus()
        {
            if (obstacles != null)
            {
                obstacles.Active(isToShowDiamond);
            }
        }

        /// <summary>
        /// t grows by deltaTime / 0.5 each frame, about 30 frames at 60 fps. Color.Lerp clamps t,
        /// so the last frame lands exactly on the target colour before the loop ends.
        /// </summary>
        IEnumerator _SettingColor(Color color, Mesh mesh = null)
        {
            float t = 0;
            while (t < 1f)
            {
                t += Time.deltaTime / 0.5f;
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.VANISH)
                {
                    meshRenderer.material.color = Color.Lerp(DroppleColorBank.Instance.stairMovementColor, color, t);
                }
                else
                if (mesh == null)
                {
                    meshRenderer.material.color = Color.Lerp(DroppleColorBank.Instance.stairMovementColor, color, t);
                }
                else
                {
                    land.landMeshRenderer.material.color = Color.Lerp(DroppleColorBank.Instance.stairMovementColor, color, t);
                }

                yield return null;
            }
        }

        /// <summary>
        /// Judges the stop for the current mode. A miss sets the static isFastFallBall flag. Cases
        /// that fall in no band leave match at its previous value.
        /// </summary>
        public void SetToFixPosition()
        {
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.COLOR)
            {
                // A full target colour is a bonus match, and being past the halfway point of a
                // change is a plain match. Holding the movement colour is a miss. During the first
                // half of the change to the target colour all flags are false, so none of these
                // branches runs.
                if (fullFixedColor)
                {
                    match = true;
                    DroppleBonusScoreHandler.Instance.ShowBonusEffect();
                }
                else
                if (_rightFractionColor)
                {
                    match = true;
                }
                else
                if (fullStairMovementColor)
                {
                    match = false;
                    DroppleBallManager.isFastFallBall = true;
                }
            }
            else
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.FLIP)
            {
                // Local euler z reads back in [0, 360). Within 5° of upright it snaps to zero with
                // a bonus, and up to 45° either side it still matches with a snap. Angles between
                // the listed bands, such as 45.5, match none of them.
                float zAngle = Body.transform.localEulerAngles.z;

                if (zAngle <= 45f || zAngle >= 315f)
                {
                    match = true;
                    if (zAngle >= 355f || zAngle <= 5f)
                    {
                        DroppleBonusScoreHandler.Instance.ShowBonusEffect();
                        Body.transform.localEulerAngles = PV.V_0_0_0;
                    }
                    else
                    if (zAngle <= 45f)
                    {
                        Body.transform.localEulerAngles = PV.V_0_0_10;
                    }
                    else
                    if (zAngle >= 315f)
                    {
                        Body.transform.localEulerAngles = PV.V_0_0_M10;
                    }
                }
                else
                if (zAngle >= 46 && zAngle <= 135f)
                {
                    match = false;
                    DroppleBallManager.isFastFallBall = true;
                }
                else
                if (zAngle >= 136f && zAngle <= 225f)
                {
                    match = false;
                    DroppleBallManager.isFastFallBall = true;
                }
                else
                if (zAngle >= 226f && zAngle <= 314f)
                {
                    match = false;
                    Body.transform.localEulerAngles = PV.V_0_0_270;
                    DroppleBallManager.isFastFallBall = true;
                }
            }
            else
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.WAVE)
            {
                // The x angle is truncated to an int. The result moves the next node of the last
                // active stair to ±0.25 for near matches or ±0.4 for misses, keeping this stair's
                // node x and y.
                Vector3 nextNodePosition = node.transform.localPosition;
                float rot = Body.transform.localEulerAngles.x;
                DroppleNode nextNode = DroppleStairManager.Instance.lastActiveStair.node.nextNode;

                if ((int)rot >= 355 || (int)rot <= 5)
                {
                    match = true;
                    DroppleBonusScoreHandler.Instance.ShowBonusEffect();
                    Body.transform.localEulerAngles = PV.V_0_0_0;
                }
                else if ((int)rot >= 6 && (int)rot <= 25)
                {
                    match = true;
                    nextNodePosition.z = 0.25f;
                    if (nextNode != null && !isRoot)
                    {
                        nextNode.transform.localPosition = nextNodePosition;
                    }

                }
                else if ((int)rot >= 335 && (int)rot <= 354)
                {
                    match = true;
                    nextNodePosition.z = -0.25f;
                    if (nextNode != null && !isRoot)
                    {
                        nextNode.transform.localPosition = nextNodePosition;
                    }
                }
                else if ((int)rot >= 26 && (int)rot <= 90)
                {
                    match = false;
                    nextNodePosition.z = 0.4f;
                    if (nextNode != null && !isRoot)
                    {
                        nextNode.transform.localPosition = nextNodePosition;
                    }
                    DroppleBallManager.isFastFallBall = true;
                }
                else if ((int)rot >= 270 && (int)rot <= 339)
                {
                    match = false;
                    nextNodePosition.z = -0.4f;
                    if (nextNode != null && !isRoot)
                    {
                        nextNode.transform.localPosition = nextNodePosition;
                    }
                    DroppleBallManager.isFastFallBall = true;
                }

            }
            else
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIN)
            {
                // Within 20° of 0, 180 or 360 matches, and within 10° also gives a bonus and
                // resets the angle. For example, 185 is a bonus match and 25 is a miss.
                float rot = Body.transform.localEulerAngles.y;
                rot = Mathf.Abs(rot);
                if ((rot >= 0f && rot <= 20f) || (rot <= 200f && rot >= 160f) || (rot <= 360f && rot >= 340f))
                {
                    match = true;
                    if ((rot >= 0f && rot <= 10f) || (rot <= 190f && rot >= 170f) || (rot <= 360f && rot >= 350f))
                    {
                        DroppleBonusScoreHandler.Instance.ShowBonusEffect();
                        Body.transform.localEulerAngles = PV.V_0_0_0;
                    }
                }
                else
                {
                    match = false;
                    DroppleBallManager.isFastFallBall = true;
                }
            }
            else
            {
                // Default modes snap only while the stair is still heading toward the last fixed
                // stair. If it has already reached or passed it along moveDirection, the method
                // returns without snapping.
                setPosZ = DroppleStairManager.Instance.lastFixedStair.Body.transform.localPosition.z - Body.transform.localPosition.z;

                if (moveDirection == -1f && setPosZ >= 0)
                {
                    return;
                }
                else
                if (moveDirection == 1f && setPosZ <= 0)
                {
                    return;
                }

                // Example: the fixed stair is at z 0 and this stair is at 0.15 moving toward -z.
                // The gap 0.15 is under 0.2, so it tweens to z 0 over 0.1 s. Slash mode is left
                // out because SetFixedStairScale handles alignment.
                if (Mathf.Abs(DroppleStairManager.Instance.lastFixedStair.Body.transform.localPosition.z - Body.transform.localPosition.z) < STACK_BOUNDS_GAIN &&
                    DroppleGameModeManager.DROPPLE_GAME_MODE != DroppleGameMode.SLASH)
                {

                    Body.transform.DOLocalMove(new Vector3(0, 0, DroppleStairManager.Instance.lastFixedStair.Body.transform.localPosition.z), ERROR_MARGIN, false);
                    DroppleBonusScoreHandler.Instance.ShowBonusEffect();
                }
            }
        }

        void Update()
        {
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.COLOR)
            {
                return;
            }
            // A stair moves only while isToMove is set, its Body is active and it is not a root.
            // Otherwise vanish mode fades it back to opaque.
            if (isToMove && Body.activeSelf && !isRoot)
            {
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.FLIP ||
                    DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.WAVE ||
                    DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIN)
                {
                    Rotate();
                }
                else
                {
                    Move();
                }
            }
            else
            {
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.VANISH)
                {
                    FadeEffect(1f);
                }
            }

            // Runs every frame in spike mode, whether or not the stair is moving.
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIKE && obstacles != null)
            {
                DeactiveSpike();
            }
        }

        void Move()
        {
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.ONE_CHANCE)
            {
                // A new speed factor is drawn from the list on every frame, so the speed jitters
                // frame by frame.
                factor = DroppleDifficulty.oneChanceFixedStairSpeed[Random.Range(0, DroppleDifficulty.oneChanceFixedStairSpeed.Count)];
                randomMovementSpeed = DroppleDifficulty.ONE_CHANCE_STAIR_RANDOM_SPEED;
                Body.transform.localPosition += new Vector3(0, 0, moveDirection) * (Time.deltaTime / moveDuration) * randomMovementSpeed * factor;
                // Past ±1.5 the one-chance stair has run off. The stack falls, the ball drops
                // fast, and the stair stops moving. The return skips the ping-pong bounds below.
                if (Body.transform.localPosition.z >= 1.5f || Body.transform.localPosition.z <= -1.5f)
                {
                    DroppleBallManager.isFastFallBall = true;
                    isToMove = false;
                    DroppleGamePlay.Instance.isStarted = true;
                    DroppleStairManager.Instance.FallStairBody();
                    DroppleStairManager.Instance.FallRuby();
                }
                return;
            }
            // Moves 1 / moveDuration units per second. For example, 0.5 s gives 2 units per
            // second. The direction flips once z reaches ±1, so the position can overshoot by at
            // most one frame's step.
            Body.transform.localPosition += new Vector3(0, 0, moveDirection) * Time.deltaTime / moveDuration;
            if (Body.transform.localPosition.z >= 1f)
            {
                moveDirection = -1;
            }
            if (Body.transform.localPosition.z <= -1f)
            {
                moveDirection = 1;
            }
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.VANISH)
            {
                var stairMovePosZ = Body.transform.localPosition.z;
                // Vanish mode fades toward invisible inside the central band |z| < 0.75 and back
                // toward opaque outside it.
                if (stairMovePosZ < 0.75f && stairMovePosZ > -0.75f)
                {
                    FadeEffect(0f);
                }
                else
                {
                    FadeEffect(1f);
                }
            }
        }

        void Rotate()
        {
            // Rotating modes keep the Body pinned at the origin and change only its angles.
            Body.transform.localPosition = PV.V_0_0_0;
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.FLIP)
            {
                // Turns toward negative z at 1.25 times the speed. For example, a rotation of 300
                // turns 375° per second.
                Body.transform.localEulerAngles += new Vector3(0, 0, -rotation * Time.deltaTime * 1.25f);
            }
            else if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.WAVE)
            {
                float rot = Body.transform.localEulerAngles.x;

                // Wave reverses when the x angle reaches 45–60 going one way, or 315–300 going the
                // other. The bands absorb frame overshoot so the flip is not missed.
                if (moveRotation == 1 && (int)rot >= 45 && (int)rot <= 60)
                {
                    moveRotation = -1;
                }
                if (moveRotation == -1 && (int)rot <= 315 && (int)rot >= 300)
                {
                    moveRotation = 1;
                }

                Body.transform.localEulerAngles += new Vector3(moveRotation * rotation * Time.deltaTime * 0.5f, 0, 0);
            }
            else if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIN)
            {
                // Spin speed is scaled by a new random 0.75–1.25 every frame.
                float spinFactor = Random.Range(0.75f, 1.25f);
                Body.transform.localEulerAngles += new Vector3(0, moveRotation * rotation * Time.deltaTime * spinFactor);
            }
        }

        /// <summary>
        /// Moves alpha a fraction 15·deltaTime of the remaining gap each frame, about a quarter per
        /// frame at 60 fps. Mathf.Lerp clamps, so a long frame jumps straight to the target.
        /// </summary>
        void FadeEffect(float finalValue)
        {
            Color color = meshRenderer.material.color;
            float alpha = meshRenderer.material.color.a;
            meshRenderer.material.color = new Color(color.r, color.g, color.b, Mathf.Lerp(alpha, finalValue, Time.deltaTime * 15f));
        }

        void DeactiveSpike()
        {
            // Deactivates the obstacles for each ball whose world y is below the Body, so one low
            // ball is enough.
            int len = DroppleBallManager.Instance.balls.Length;
            for (int i = 0; i < len; i++)
            {
                float ballPosY = DroppleBallManager.Instance.balls[i].ballTransform.position.y;
                if (ballPosY < Body.transform.position.y && obstacles != null)
                {
                    obstacles.Deactive();
                }
            }
        }

        /// <summary>
        /// Repeats forever while lerpColor holds: it holds the from colour, blends to the to
        /// colour, holds that, then blends back. _rightFractionColor is true whenever the shown
        /// colour is nearer the to colour. With a 0.35 s change, that starts about 0.175 s into the
        /// forward blend.
        /// </summary>
        IEnumerator _ColorLerp(Color from, Color to)
        {
            while (lerpColor)
            {

                fullStairMovementColor = true;
                fullFixedColor = false;
                _rightFractionColor = false;
                yield return colorStayWait;
                fullStairMovementColor = false;
                fullFixedColor = false;
                _rightFractionColor = false;

                float t = 0;

                // t advances after the yield, so the first frame shows the from colour exactly.
                // The loop runs while t is at most 1.
                while (t <= 1f)
                {
                    if (t > 0.5f)
                    {
                        _rightFractionColor = true;
                    }
                    else
                    {
                        _rightFractionColor = false;
                    }
                    meshRenderer.material.color = Color.Lerp(from, to, t);
                    yield return null;
                    t += Time.deltaTime / colorChangingDuration;
                }
                fullStairMovementColor = false;
                fullFixedColor = true;
                _rightFractionColor = false;
                yield return colorStayWait;
                fullStairMovementColor = false;
                fullFixedColor = false;
                _rightFractionColor = false;


                t = 0;
                while (t <= 1f)
                {
                    if (t < 0.5f)
                    {
                        _rightFractionColor = true;
                    }
                    else
                    {
                        _rightFractionColor = false;
                    }
                    meshRenderer.material.color = Color.Lerp(to, from, t);
                    yield return null;
                    t += Time.deltaTime / colorChangingDuration;
                }
                fullStairMovementColor = true;
                fullFixedColor = false;
                _rightFractionColor = false;
            }
        }

        /// <summary>
        /// The flags keep whatever phase the cycle stopped in, so a later SetToFixPosition still
        /// reads them.
        /// </summary>
        public void StopColorLerp()
        {
            if (colorLerp != null)
                StopCoroutine(colorLerp);
        }

        void StartColorLerp()
        {
            // Each call starts a new cycle from the movement colour to a colour drawn from the
            // colour bank, and stores only the newest handle.
            colorLerp = StartCoroutine(_ColorLerp(DroppleColorBank.Instance.stairMovementColor,
                DroppleColorBank.Instance.GetColor()));
        }

    }
}
