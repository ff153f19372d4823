/*
 * Tracks which slices are slid out, holds the slice meshes for each theme, and moves to the next
 * theme on every game over. Slide keeps a queue of slid-out slices no longer than the number of
 * active players, sending the oldest back in before a new one goes out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Ringle
{
    public class RingleSliceManager : MonoBehaviour
    {
        public static RingleSliceManager instance;
        public RingleSlice currentSlice;

        public RingleSlice lastSlice;

        public bool isFirstFall;

        public Queue<RingleSlice> previousSlices = new Queue<RingleSlice>();

        public Mesh[] sliceMeshes;
        public Mesh[] sliceMeshesLighter;

        void Awake()
        {
            isFirstFall = true;
            instance = instance == null ? this : instance;
        }

        void OnEnable()
        {
            GameEvents.OnGameOver += ChangeTheme;
        }

        void OnDisable()
        {
            GameEvents.OnGameOver -= ChangeTheme;
        }

        public void Slide(RingleSlice slice)
        {
            // Only a slice that can slide out (lit, not out yet, not paused) is taken.
            if (slice.isOutSide || !slice.isHighlighted || GlobalData.isInPause)
            {
                return;
            }
            // A count above numberOfActivePlayers-1 means the queue is full. With 2 players and 2
            // slices out, the oldest slides back in before the new one leaves.
            if ((previousSlices.Count > RingleDifficulty.instance.numberOfActivePlayers - 1))
            {
                RingleSlice oldestSlice = previousSlices.Dequeue();
                oldestSlice.SlideIn();
            }

            slice.SlideOut();
            previousSlices.Enqueue(slice);
        }

        public Mesh GetSliceMeshDefault()
        {
            return sliceMeshes[RingleThemeManager.themeIndex];
        }

        public Mesh GetSliceMeshLight()
        {
            return sliceMeshesLighter[RingleThemeManager.themeIndex];
        }

        public void ChangeTheme()
        {
            RingleThemeManager.themeIndex++;
            // Wraps by the default mesh count, e.g. with 3 themes index 2 goes to 0.
            // sliceMeshesLighter needs at least as many entries.
            RingleThemeManager.themeIndex %= sliceMeshes.Length;
        }
    }
}
