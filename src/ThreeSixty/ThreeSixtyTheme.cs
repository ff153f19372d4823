/*
 * Picks a random allowed theme each time gameplay starts and again every 10 seconds through
 * Invoke. It stores the choice's index in the static currentTheme and raises OnThemeChange so
 * listeners such as spikes can recolor.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace ThreeSixty
{
    public class ThreeSixtyTheme : MonoBehaviour
    {
        public static ThreeSixtyTheme instance;
        public Theme[] themes;

        public static int currentTheme;
        private static int previousTheme;
        /// <summary>
        /// Theme indexes still allowed after removing the selected item's ignoreThemes; must keep
        /// at least one entry for ChangeTheme to index.
        /// </summary>
        public List<int> validThemes = new List<int>();
        /// <summary>
        /// Starts as an empty delegate, so raising it with no subscribers does not throw.
        /// </summary>
        public static event Action OnThemeChange = delegate { };

        void OnEnable()
        {
            GameEvents.OnGamePlay += OnGamePlayStart;
        }

        void OnDisable()
        {
            GameEvents.OnGamePlay -= OnGamePlayStart;
        }

        void Awake()
        {
            instance = this;
        }

        void OnGamePlayStart()
        {
            // A new start replaces the running cycle rather than adding a second one.
            CancelInvoke("ChangeTheme");
            InitValidThemes();
            ChangeTheme();
        }

        void ChangeTheme()
        {
            int randomNumber = UnityEngine.Random.Range(0, validThemes.Count);
            currentTheme = validThemes[randomNumber];

            OnThemeChange();
            // Invoke looks the method up by name, so renaming ChangeTheme needs this string
            // changed too.
            this.Invoke("ChangeTheme", 10);
        }

        void InitValidThemes()
        {

            // Each play start builds the list afresh.
            validThemes.Clear();
            for (int i = 0; i < themes.Length; i++)
            {
                validThemes.Add(i);
            }

            var selectedItemInfo = PurchaseManager.GetSelectedItem().GetComponent<ItemInfoDegree360>();

            for (int i = 0; i < selectedItemInfo.ignoreThemes.Length; i++)
            {
                for (int j = 0; j < validThemes.Count; j++)
                {
                    if (selectedItemInfo.ignoreThemes[i] == validThemes[j])
                    {
                        validThemes.Remove(selectedItemInfo.ignoreThemes[i]);
                    }
                }
            }
        }
    }
}
