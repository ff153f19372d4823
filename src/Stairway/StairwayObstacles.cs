/*
 * Controls the spikes on one stair's three columns, each with a visual obstacle and a collider at
 * the same index. Active (infinite mode) and ActiveInLevelMode reset state and choose what to
 * show, and Update reapplies the chosen set every frame, scaling visuals toward
 * CURRENT_ZOOM_SCALE. Once the ball drops below the stair, Deactive plays the spike sound once and
 * sets that scale to zero, so the spikes shrink and their visuals switch off. A shield break
 * caused by a railing makes Update hide every spike instead.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayObstacles : MonoBehaviour
    {
        public GameObject[] obstacles;
        public GameObject[] colliders;

        public StairwayStair stair;

        /// <summary>
        /// Target scale for the spike visuals: one while showing, and zero after Deactive.
        /// </summary>
        Vector3 CURRENT_ZOOM_SCALE;
        int NO_OF_OBSTACLE_SET_TO_SHOW = 0;

        float duration = 0.1f;

        /// <summary>
        /// isSoundPlayed limits the spike sound to once per activation, and isActiveInLevel
        /// silences it in level mode for stairs configured with no spikes.
        /// </summary>
        bool isShowingRuby = false;
        bool isSoundPlayed = false;
        bool deactiveAllSpikes = false;
        bool isActiveInLevel = false;

        int RUBY_COLUMN_INDEX = 0;

        static readonly int[] SPIKE_SET_1 = { 1 };
        static readonly int[] SPIKE_SET_2 = { 0, 2 };

        static readonly int[] LEFT = { 0 };
        static readonly int[] LEFT_MIDDLE = { 0, 1 };
        static readonly int[] MIDDLE = { 1 };
        static readonly int[] MIDDLE_RIGHT = { 1, 2 };
        static readonly int[] RIGHT = { 2 };
        static readonly int[] LEFT_RIGHT = { 0, 2 };

        public void Active(bool isShowingRuby, int rubyColumnIndex)
        {
            isSoundPlayed = false;
            NO_OF_OBSTACLE_SET_TO_SHOW = 0;
            this.isShowingRuby = isShowingRuby;
            RUBY_COLUMN_INDEX = rubyColumnIndex;
            // Ruby stairs leave the count at 0 because Update picks their spikes from the ruby
            // column instead.
            CURRENT_ZOOM_SCALE = PV.V_1_1_1;

            if (isShowingRuby == false)
            {
                NO_OF_OBSTACLE_SET_TO_SHOW = NoOfObstaclesToShow();
            }

            // Colliders start off, and ShowSpikeSet turns on only those in the chosen set.
            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].SetActive(false);
            }
        }

        public void ActiveInLevelMode(SPIKE_PLACEMENT spike_placement)
        {
            if (spike_placement != SPIKE_PLACEMENT.None)
            {
                isActiveInLevel = true;
            }

            isSoundPlayed = false;
            // Stores the placement's integer value, which the level-mode switch in Update reads as
            // 1 for left through 6 for left-right.
            NO_OF_OBSTACLE_SET_TO_SHOW = (int)spike_placement;
            CURRENT_ZOOM_SCALE = PV.V_1_1_1;

            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].SetActive(false);
            }
        }

        public void Deactive()
        {
            // Runs every frame the ball is below the stair, so the flags keep the sound to one
            // play; the sound is also skipped when the ball is off the stair.
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
            {
                if (isSoundPlayed == false)
                {
                    isSoundPlayed = true;
                    
                    if (StairwayBall.Instance.isBallOutOfStair == false)
                    {
                        SoundManager.PlaySound(StairwaySoundClips.Instance.spike);    
                    }
                }
            }
            else if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                if (isSoundPlayed == false && isActiveInLevel == true)
                {
                    isSoundPlayed = true;
                    // Clearing this keeps later level-mode calls silent until ActiveInLevelMode
                    // sets it again.
                    isActiveInLevel = false;
                    
                    if (StairwayBall.Instance.isBallOutOfStair == false)
                    {
                        SoundManager.PlaySound(StairwaySoundClips.Instance.spike);    
                    }
                }
            }

            CURRENT_ZOOM_SCALE = PV.V_0_0_0;
        }

        void OnEnable()
        {
            // These defaults hold until Active or ActiveInLevelMode runs. In infinite mode they
            // send Update down the ruby branch with the stored column.
            isShowingRuby = true;
            deactiveAllSpikes = false;
            NO_OF_OBSTACLE_SET_TO_SHOW = 0;
        }

        int NoOfObstaclesToShow()
        {
            // Integer Random.Range excludes the upper bound, so this returns 1 or 2, and both show
            // the outer pair.
            return Random.Range(1, 3);
        }

        void Update()
        {
            if (GlobalData.isInGamePlay == false)
            {
                return;
            }

            if (GlobalData.isInTutorial == true)
            {
                // The tutorial always shows the two outer spikes and skips the ball checks.
                ShowSpikeSet(SPIKE_SET_2);
                return;
            }

            Vector3 ballPos = StairwayBall.Instance._transform.position;

            // Deactive is called before the set is shown, so a stair the ball has passed starts
            // shrinking its spikes in the same frame.
            if (ballPos.y < stair._transform.position.y)
            {
                Deactive();
            }

            if (deactiveAllSpikes == true)
            {
                HideSpikes();
                return;
            }

            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                switch (NO_OF_OBSTACLE_SET_TO_SHOW)
                {
                    case 0:
                        break;
                    case 1:
                        ShowSpikeSet(LEFT);
                        break;
                    case 2:
                        ShowSpikeSet(LEFT_MIDDLE);
                        break;
                    case 3:
                        ShowSpikeSet(MIDDLE);
                        break;
                    case 4:
                        ShowSpikeSet(MIDDLE_RIGHT);
                        break;
                    case 5:
                        ShowSpikeSet(RIGHT);
                        break;
                    case 6:
                        ShowSpikeSet(LEFT_RIGHT);
                        break;
                }
            }
            else if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
            {
                if (isShowingRuby == true)
                {
                    // Spikes avoid the ruby column: a ruby in column 1 gets the outer pair, and a
                    // ruby in column 0 or 2 gets the middle spike.
                    switch (RUBY_COLUMN_INDEX)
                    {
                        case 0:
                            ShowSpikeSet(SPIKE_SET_1);
                            break;
                        case 1:
                            ShowSpikeSet(SPIKE_SET_2);
                            break;
                        case 2:
                            ShowSpikeSet(SPIKE_SET_1);
                            break;
                    }
                }
                else if (isShowingRuby == false && NO_OF_OBSTACLE_SET_TO_SHOW != 0)
                {
                    switch (NO_OF_OBSTACLE_SET_TO_SHOW)
                    {
                        case 0:
                            ShowSpikeSet(SPIKE_SET_1);
                            break;
                        case 1:
                            ShowSpikeSet(SPIKE_SET_2);
                            break;
                        case 2:
                            ShowSpikeSet(SPIKE_SET_2);
                            break;
                    }
                }
            }
        }

        void ShowSpikeSet(int[] spikeSet)
        {
            for (int i = 0; i < spikeSet.Length; i++)
            {
                GameObject obstacle = obstacles[spikeSet[i]];
                GameObject obstacleCollider = colliders[spikeSet[i]];

                obstacleCollider.SetActive(true);

                // After Deactive, a visual whose y scale is below 0.1 is switched off; otherwise
                // it stays on while the lerp moves it toward the target.
                if (obstacle.transform.localScale.y < 0.1f && CURRENT_ZOOM_SCALE == PV.V_0_0_0)
                {
                    obstacle.SetActive(false);
                }
                else
                {
                    obstacle.SetActive(true);
                }

                // With t = deltaTime / 0.1, the scale covers about 17% of the remaining gap per
                // frame at 60 fps, for example 0, then 0.17, then 0.31.
                obstacle.transform.localScale = Vector3.Lerp(obstacle.transform.localScale, CURRENT_ZOOM_SCALE, Time.deltaTime / duration);
            }
        }

        public void DeactiveSpikeAfterShieldBreakByRailing()
        {
            deactiveAllSpikes = true;
        }

        void HideSpikes()
        {
            // Loops over obstacles but also indexes colliders, so both arrays need the same
            // length. It turns every collider off and shrinks each visual without deactivating it.
            for (int i = 0; i < obstacles.Length; i++)
            {
                GameObject obstacle = obstacles[i];
                GameObject obstacleCollider = colliders[i];

                obstacleCollider.SetActive(false);
                obstacle.transform.localScale = Vector3.Lerp(obstacle.transform.localScale, PV.V_0_0_0, Time.deltaTime / duration);
            }
        }
    }
}
