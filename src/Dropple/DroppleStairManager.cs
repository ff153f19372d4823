using System.Collections.Generic;
using UnityEngine;

namespace Dropple
{
    /// <summary>
    /// Owns the chain of stair boxes: starts the next stair moving, freezes it on a tap, spawns and
    /// links new boxes at the end of the chain, and drops stairs and rubies on a loss.
    /// </summary>
    public class DroppleStairManager : MonoBehaviour
    {
        public static DroppleStairManager Instance;

        public DroppleStairBox firstStairBox;
        public GameObject stairBoxPrefab;
        public DroppleLevelCompleteCollider levelComplete;
        public DroppleLevel[] droppleEasyLevels;
        public DroppleLevel[] droppleMediumLevels;
        public DroppleLevel[] droppleHardLevels;

        [HideInInspector] public DroppleStair lastActiveStair;
        [HideInInspector] public DroppleStair lastFixedStair;
        [HideInInspector] public Color stairColor;

        /// <summary>
        /// The tutorial hand shows while the moving stair is this close to the fixed one.
        /// </summary>
        const float TUTORIAL_FREEZE_DISTANCE = 0.2f;
        const float TUTORIAL_FREEZE_ANGLE = 10f;
        const float TUTORIAL_SLOW_DOWN_FACTOR = 3f;

        List<DroppleStairBox> activeStairBoxes = new List<DroppleStairBox>();
        DroppleStairBox lastStairBox;
        DroppleStair slowedStair;
        int movedStairCount, levelStairCount;

        void Awake()
        {
            Instance = this;
        }

        void OnEnable()
        {
            GameEvents.OnLevelStart += LevelStart;
            GameEvents.OnGamePlay += MoveNextStair;
        }

        void OnDisable()
        {
            GameEvents.OnLevelStart -= LevelStart;
            GameEvents.OnGamePlay -= MoveNextStair;
        }

        void Start()
        {
            lastStairBox = firstStairBox;
            activeStairBoxes.Add(firstStairBox);
            lastFixedStair = firstStairBox.stairInfos[0];
            lastFixedStair.Body.SetActive(true);
            lastActiveStair = lastFixedStair;
        }

        /// <summary>
        /// A level ends the chain at the stair whose number is the level's target score, and plays
        /// in the level's own mode, saved as the mode buttons save theirs, before the play starts.
        /// </summary>
        void LevelStart(LevelInfo levelInfo)
        {
            DroppleLevel[] levels = levelInfo.levelType == LevelType.Easy ? droppleEasyLevels
                : levelInfo.levelType == LevelType.Medium ? droppleMediumLevels : droppleHardLevels;
            levelStairCount = (int)levels[levelInfo.levelNumber - 1].targetScore;
            DroppleGameModeManager.SetGameMode((DroppleGameMode)levels[levelInfo.levelNumber - 1].droppleGameMode);
        }

        public void FreezeStairBody()
        {
            DroppleStair stair = lastActiveStair;
            if (!stair.isToMove)
            {
                return;
            }

            // Picked first, since the trimmed rubble of a SLASH stair takes this colour.
            stairColor = DroppleColorBank.Instance.GetColor();
            stair.isToMove = false;
            stair.StopColorLerp();

            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SLASH)
            {
                stair.SetFixedStairScale(lastFixedStair);
            }
            else
            {
                SoundManager.PlaySound(DroppleSoundClips.Instance.freezeSound);
                stair.SetToFixPosition();
            }

            // A COLOR stair keeps the colour it was stopped at.
            if (DroppleGameModeManager.DROPPLE_GAME_MODE != DroppleGameMode.COLOR)
            {
                stair.SetColorWithGlow(stairColor);
            }
            lastFixedStair = stair;

            if (DroppleGamePlay.Instance.stairOutOfBound)
            {
                return;
            }
            // In the tutorial the next stair waits until the ball has landed on this one.
            if (GlobalData.isInTutorial)
            {
                stair.stairFixedInTutorial = true;
                return;
            }
            MoveNextStair();
        }

        public bool IsToFreezeStairBody()
        {
            DroppleStair stair = lastActiveStair;
            if (stair.stairFixedInTutorial)
            {
                return true;
            }
            if (!stair.isToMove)
            {
                return false;
            }
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.COLOR)
            {
                return stair.fullFixedColor;
            }

            Vector3 angles = stair.Body.transform.localEulerAngles;
            return Mathf.Abs(lastFixedStair.Body.transform.localPosition.z - stair.Body.transform.localPosition.z) < TUTORIAL_FREEZE_DISTANCE &&
                Tilt(angles.x) < TUTORIAL_FREEZE_ANGLE && Tilt(angles.y) < TUTORIAL_FREEZE_ANGLE && Tilt(angles.z) < TUTORIAL_FREEZE_ANGLE;
        }

        public void SlowDownStairBodyMovement()
        {
            if (slowedStair == null)
            {
                slowedStair = lastActiveStair;
                slowedStair.lastMoveDuration = slowedStair.moveDuration;
                slowedStair.moveDuration *= TUTORIAL_SLOW_DOWN_FACTOR;
            }
        }

        public void NormalStairBodyMovement()
        {
            if (slowedStair != null)
            {
                slowedStair.moveDuration = slowedStair.lastMoveDuration;
                slowedStair = null;
            }
        }

        /// <summary>
        /// Tutorial: once the ball stands on the stair fixed by the tap, the next stair shows and
        /// moves.
        /// </summary>
        public void ActiveStairsBody()
        {
            if (lastActiveStair.stairFixedInTutorial)
            {
                NormalStairBodyMovement();
                MoveNextStair();
            }
        }

        /// <summary>
        /// With no stair given, every stair body in the chain falls.
        /// </summary>
        public void FallStairBody(DroppleStair stair = null)
        {
            if (stair != null)
            {
                Fall(stair.rb);
                return;
            }
            for (int i = 0; i < activeStairBoxes.Count; i++)
            {
                for (int j = 0; j < activeStairBoxes[i].stairInfos.Length; j++)
                {
                    DroppleStair s = activeStairBoxes[i].stairInfos[j];
                    s.isToMove = false;
                    if (s.Body.activeInHierarchy)
                    {
                        Fall(s.rb);
                    }
                }
            }
        }

        public void FallRuby(DroppleStair stair = null)
        {
            if (stair != null)
            {
                FallRuby(stair.ruby);
                return;
            }
            for (int i = 0; i < activeStairBoxes.Count; i++)
            {
                for (int j = 0; j < activeStairBoxes[i].stairInfos.Length; j++)
                {
                    FallRuby(activeStairBoxes[i].stairInfos[j].ruby);
                }
            }
        }

        void FallRuby(DroppleRuby ruby)
        {
            if (ruby != null && ruby.gameObject.activeInHierarchy)
            {
                Fall(ruby.GetComponent<Rigidbody>());
            }
        }

        void Fall(Rigidbody rb)
        {
            if (rb != null)
            {
                rb.isKinematic = false;
                rb.useGravity = true;
            }
        }

        void MoveNextStair()
        {
            // A level has no stair past its target.
            if (levelStairCount > 0 && movedStairCount >= levelStairCount)
            {
                lastFixedStair.node.nextNode = null;
                levelComplete.transform.position = lastFixedStair.node.transform.position;
                levelComplete.gameObject.SetActive(true);
                return;
            }
            DroppleStair stair = lastActiveStair.node.nextNode.stair;
            lastActiveStair = stair;
            movedStairCount++;
            // The chain always holds a node past the moving stair (WAVE shifts it on a stop).
            if (stair.node.nextNode == null)
            {
                SpawnStairBox();
            }

            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SLASH)
            {
                // SLASH stairs come in from alternate sides.
                DroppleGamePlay.Instance.stairCount = -DroppleGamePlay.Instance.stairCount;
            }
            stair.Body.SetActive(true);
            stair.SetPosition();
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SLASH)
            {
                stair.SetActiveStairScale(lastFixedStair);
            }
            else
            {
                stair.SetActiveStairScale();
            }
            stair.SetDiamondStatus();
            stair.isToMove = true;
        }

        /// <summary>
        /// The new box takes the place of the last box's next node and is linked after its last
        /// stair; boxes more than one behind the ball are removed.
        /// </summary>
        void SpawnStairBox()
        {
            int ballStairBoxNumber = DroppleGamePlay.Instance.currentNode.stair.stairBox.stairBoxNumber;
            while (activeStairBoxes[0].stairBoxNumber < ballStairBoxNumber - 1)
            {
                Destroy(activeStairBoxes[0].gameObject);
                activeStairBoxes.RemoveAt(0);
            }

            GameObject stairBoxGO = Instantiate(stairBoxPrefab, transform);
            stairBoxGO.transform.position = lastStairBox.nextStairBoxNode.transform.position;
            stairBoxGO.transform.rotation = lastStairBox.nextStairBoxNode.transform.rotation;
            DroppleStairBox stairBox = stairBoxGO.GetComponent<DroppleStairBox>();
            stairBox.stairBoxNumber = lastStairBox.stairBoxNumber + 1;
            stairBoxGO.SetActive(true);

            lastStairBox.stairInfos[lastStairBox.stairInfos.Length - 1].node.nextNode = stairBox.stairInfos[0].node;
            lastStairBox = stairBox;
            activeStairBoxes.Add(stairBox);
        }

        static float Tilt(float angle)
        {
            return angle > 180f ? 360f - angle : angle;
        }
    }
}
