/*
 * Sits on a trigger that slices pass through and recycles each one in turn through its pillar,
 * walking piller.sliceScripts with a wrapping index. In level mode it stops recycling once the
 * level's slice budget runs out and asks RingleSliceRecyclerManager for the finish platform
 * instead. In infinite mode it recycles without limit. A player collider that enters the trigger
 * ends the game.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleSliceRecycler : MonoBehaviour
    {
        public RinglePiller piller;

        int layer;
        RingleSlice slice;
        int index;
        public int numberOfSliceAppear;

        void OnEnable()
        {
            GameEvents.OnLevelStart += OnLevelStart;
        }

        void OnDisable()
        {
            GameEvents.OnLevelStart -= OnLevelStart;
        }

        void OnLevelStart(LevelInfo levelInfo)
        {
            // The slice budget for this pillar is read from the level table when a level starts,
            // indexed by the running level.
            int runningLevel = RingleLevelManger.instance.CalculateRunningLevel();
            numberOfSliceAppear = RingleLevel.numberofSlicePerLevel[runningLevel];
        }

        void OnTriggerEnter(Collider coll)
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver)
                return;

            layer = coll.gameObject.layer;

            if (layer == RingleLayers.SLICE)
            {
                if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
                {
                    // The budget keeps falling below zero after it runs out, so every later slice
                    // calls SetLastPlatform, whose own checks place the platform only once.
                    if (numberOfSliceAppear > 0)
                    {
                        piller.RecycleSlice(piller.sliceScripts[index].gameObject, piller.sliceScripts[index]._transform);
                    }
                    else
                    {
                        RingleSliceRecyclerManager.instance.SetLastPlatform(piller.sliceScripts[index].previousSlice.previousSlice.previousSlice.previousSlice.previousSlice.gameObject);
                    }

                    index++;
                    // Wraps to 0 after the last slice, e.g. with 12 slices index 11 goes back to
                    // 0.
                    index %= piller.totalSlice;

                    numberOfSliceAppear--;
                }
                else if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
                {
                    piller.RecycleSlice(piller.sliceScripts[index].gameObject, piller.sliceScripts[index]._transform);
                    index++;
                    index %= piller.totalSlice;
                }
            }
            if (layer == RingleLayers.PLAYER_COLLIDER)
            {
                RingleGameManager.Instance.GameOver();
                SoundManager.PlaySound(RingleSoundClips.instance.sound_GameOver);
            }
        }
    }
}
