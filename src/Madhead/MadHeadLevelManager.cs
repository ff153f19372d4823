/*
 * Builds a lookup of per-level settings for three difficulties from the arrays on
 * MadHeadLevelProperties.Instance, and returns single values by difficulty and level number. Start
 * fills each difficulty's array, then copies it into allLevelComponent. Each key is a difficulty
 * string plus a 1-based number, so "EASY_LEVEL" + 3 gives "EASY_LEVEL3" for easyLevel[2]. The
 * getters only read that dictionary, so they work only after Start has run.
 */
namespace Madhead
{
    using System.Collections.Generic;
    using UnityEngine;

    public class MadHeadLevelManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake to the first instance that wakes; later instances leave it unchanged.
        /// </summary>
        public static MadHeadLevelManager Instance;

        /// <summary>
        /// These are the loop bounds for filling each array; the arrays here and on
        /// MadHeadLevelProperties are sized 12, so a value above 12 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int totalEasyLevel = 12;
        public int totalMidLevel = 12;
        public int totalHardLevel = 12;

        MadHeadLevelComponent[] easyLevel = new MadHeadLevelComponent[12];

        MadHeadLevelComponent[] mediumLevel = new MadHeadLevelComponent[12];

        MadHeadLevelComponent[] hardLevel = new MadHeadLevelComponent[12];

        /// <summary>
        /// Keys run from 1 to 12 per difficulty; adding an existing key throws, so the add steps in
        /// Start must run only once.
        /// </summary>
        public Dictionary<string, MadHeadLevelComponent> allLevelComponent = new Dictionary<string, MadHeadLevelComponent>();

        public string EASY_LEVEL = "EASY_LEVEL";
        public string MEDIUM_LEVEL = "MEDIUM_LEVEL";
        public string HARD_LEVEL = "HARD_LEVEL";

        private void Awake()
        {
            Instance = Instance == null ? this : Instance;
        }

        // Start is called before the first frame update
        void Start()
        {
            // Each Set must come before its Add, because Add copies whatever the array holds; if a
            // total is below 12, the unfilled slots stay null and are still added. This relies on
            // MadHeadLevelProperties.Instance being assigned in its Awake, which Unity runs before
            // Start for objects active at scene load.
            SetEasyLevelComponent();
            AddEasyToAllLevelComponent();

            SetMediumLevelComponent();
            AddMediumToAllLevelComponent();

            SetHardLevelComponent();
            AddHardToAllLevelComponent();
        }

        //Get score of mentioned level

        public int GetLevelScore(string levelType, int levelNo)
        {
            // levelType and levelNo are concatenated, so levelNo is 1-based; 0 or 13 finds no key
            // and throws KeyNotFoundException.
            return allLevelComponent[levelType + levelNo].score;
        }

        public int GetLevelBoom(string levelType, int levelNo)
        {
            return allLevelComponent[levelType + levelNo].boom;
        }

        public int GetLevelShield(string levelType, int levelNo)
        {
            return allLevelComponent[levelType + levelNo].shiled;
        }

        public int GetLevelslow(string levelType, int levelNo)
        {
            return allLevelComponent[levelType + levelNo].slow;
        }

        public int GetLevelBlink(string levelType, int levelNo)
        {
            return allLevelComponent[levelType + levelNo].blink;
        }

        public void SetEasyLevelComponent()
        {
            for (int i = 0; i < totalEasyLevel; i++)
            {
                easyLevel[i] = new MadHeadLevelComponent(
                    MadHeadLevelProperties.Instance.EasyScore[i],
                    MadHeadLevelProperties.Instance.EasyBoom[i],
                    MadHeadLevelProperties.Instance.EasyShield[i],
                    MadHeadLevelProperties.Instance.EasySlow[i],
                    MadHeadLevelProperties.Instance.EasyBlink[i]
                );
            }
        }

        void AddEasyToAllLevelComponent()
        {
            // Starts at 1 so the first array entry gets key suffix 1, matching what the getters
            // expect.
            int counter = 1;
            foreach (var item in easyLevel)
            {
                allLevelComponent.Add(EASY_LEVEL + counter, item);
                counter++;
            }
        }

        public void SetMediumLevelComponent()
        {
            for (int i = 0; i < totalMidLevel; i++)
            {
                mediumLevel[i] = new MadHeadLevelComponent(
                    MadHeadLevelProperties.Instance.MidScore[i],
                    MadHeadLevelProperties.Instance.MidBoom[i],
                    MadHeadLevelProperties.Instance.MidShield[i],
                    MadHeadLevelProperties.Instance.MidSlow[i],
                    MadHeadLevelProperties.Instance.MidBlink[i]
                );
            }
        }
        void AddMediumToAllLevelComponent()
        {
            int counter = 1;
            foreach (var item in mediumLevel)
            {
                allLevelComponent.Add(MEDIUM_LEVEL + counter, item);
                counter++;
            }
        }

        public void SetHardLevelComponent()
        {
            for (int i = 0; i < totalHardLevel; i++)
            {
                hardLevel[i] = new MadHeadLevelComponent(
                    MadHeadLevelProperties.Instance.HardScore[i],
                    MadHeadLevelProperties.Instance.HardBoom[i],
                    MadHeadLevelProperties.Instance.HardShield[i],
                    MadHeadLevelProperties.Instance.HardSlow[i],
                    MadHeadLevelProperties.Instance.HardBlink[i]
                );
            }
        }
        void AddHardToAllLevelComponent()
        {
            int counter = 1;
            foreach (var item in hardLevel)
            {
                allLevelComponent.Add(HARD_LEVEL + counter, item);
                counter++;
            }
        }
    }
}
