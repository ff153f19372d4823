/*
 * Picks a random theme index the first time, then advances it by one with wraparound on each later
 * call. The flag and index are static, so they survive between instances.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleThemeManager : MonoBehaviour
    {
        public static RingleThemeManager instance;

        public static int themeIndex;
        public int numberOfThemes;
        private static bool isRandomThemeSet;

        private void Awake()
        {
            if (instance == null)
                instance = this;

            SetRandomTheme();
        }

        public static void SetRandomTheme()
        {
            if (!isRandomThemeSet)
            {
                isRandomThemeSet = true;
                themeIndex = Random.Range(0, instance.numberOfThemes);
            }
            else
            {
                themeIndex++;
                // With 3 themes, index 2 wraps to 0.
                themeIndex %= instance.numberOfThemes;
            }
        }
    }
}
