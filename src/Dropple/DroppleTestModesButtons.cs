/*
 * Button handlers that each save one game mode and reload the current scene with a 0f delay. The
 * reload matters because components such as DroppleBallManager and DroppleColorBank read the mode
 * only in Awake, so a new mode takes effect only when the scene restarts.
 */
using UnityEngine;

namespace Dropple
{
    public class DroppleTestModesButtons : MonoBehaviour
    {
        /// <summary>
        /// The mode is written before LoadScene so that the reloaded scene's Awake methods read the
        /// new value.
        /// </summary>
        public void Classic()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.CLASSIC);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }
        public void Reverse()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.REVERSE);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }

        public void Flat()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.FLAT);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }

        public void OneChance()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.ONE_CHANCE);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }

        public void Vanish()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.VANISH);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }

        public void Slash()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.SLASH);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }

        public void Flip()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.FLIP);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }

        public void Spike()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.SPIKE);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }

        /// <summary>
        /// MULTIPLE is the one mode in which DroppleBallManager.Awake activates all three balls.
        /// </summary>
        public void Multiple()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.MULTIPLE);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }

        public void Wave()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.WAVE);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }

        public void Spin()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.SPIN);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }


        /// <summary>
        /// Inside this class the names Color and Random refer to these methods, so
        /// UnityEngine.Color or UnityEngine.Random must be written in full here.
        /// </summary>
        public void Color()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.COLOR);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }

        public void Random()
        {
            DroppleGameModeManager.SetGameMode(DroppleGameMode.RANDOM);
            Navigation.LoadScene(Navigation.GetCurrentScene(), 0f);
        }
    }
}
