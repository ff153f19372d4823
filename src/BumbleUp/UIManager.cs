using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This class holds the in-game hints : the tutorial panel shows while the tutorial plays, and
    /// its left and right tap hints are switched by the character's animation event.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        public static UIManager Instance;

        /// <summary>
        /// The tutorial panel holding both hints
        /// </summary>
        public GameObject tutorial;

        /// <summary>
        /// Tap on the left / right half hints
        /// </summary>
        public GameObject tutorialLeft, tutorialRight;

        void Awake()
        {
            Instance = this;
        }

        void OnEnable()
        {
            GameEvents.OnTutorial += OnTutorial;
        }

        void OnDisable()
        {
            GameEvents.OnTutorial -= OnTutorial;
        }

        void OnTutorial()
        {
            tutorial.SetActive(true);
        }
    }
}
