/*
 * Runs one round of the MadHead game through static flags (isGameOver, gameStarted, takeRevival,
 * currCharacter, firstGame) and a static Instance set in Awake. On Start a normal load only clears
 * the game-over flag. A load with takeRevival set goes straight into DoPlay and then
 * PlayButtonPressed, which dresses and shows the male or female character, resets the player
 * animators and the object manager, and spawns stars. While the component is enabled it listens to
 * its own gameOver event and to GameEvents gameplay, revival and purchase events. Game over goes
 * to GameManager once per round, or ends the tutorial instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Firebase;
using Firebase.Database;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

namespace Madhead
{
    public class MadHeadManager : MonoBehaviour
    {
        public delegate void GameOver();
        /// <summary>
        /// GameOverEvent raises this; while enabled, OnGameOver is attached, so a static call ends
        /// up in DoGameOver.
        /// </summary>
        public static event GameOver gameOver;

        public delegate void OnPlayerRevive();
        /// <summary>
        /// Serves only as a gate: OnPlayerReviveEvent goes on with a revival only when at least one
        /// handler is attached.
        /// </summary>
        public static event OnPlayerRevive onPlayerRevive;

        public PlayerController maleChar;
        public PlayerController femaleChar;
        public GameObject playerShadow;

        /// <summary>
        /// Set in Awake; the static OnPlayerReviveEvent calls through it, so this component must
        /// have woken first.
        /// </summary>
        public static MadHeadManager	Instance;

        /// <summary>
        /// Static, so it outlives this component; it keeps DoGameOver from reporting twice and is
        /// cleared by DoReset and DoPlay.
        /// </summary>
        public static bool			isGameOver;

        public GameObject tutorial;
        public static bool gameStarted;
        /// <summary>
        /// If true at Start, the reset is skipped and play begins at once; PlayButtonPressed clears
        /// it and keeps the previous currCharacter.
        /// </summary>
        public static bool takeRevival;

        /// <summary>
        /// Reloaded from the "CURRENT_CHARACTER" pref on a normal play and left as is on a revival.
        /// </summary>
        public static int currCharacter;

        /// <summary>
        /// Set true by PlayButtonPressed whenever the tutorial is not running; nothing here clears
        /// it.
        /// </summary>
        public static bool firstGame;

        void Awake()
        {
            Instance = this;
        }

        // Use this for initialization
        void Start()
        {
            // Only DoPlay sets this back to true, so every Start begins in the not-started state.
            gameStarted = false;
                

            if (!takeRevival)
            {
                DoReset();
            }
            else
            {
                Instance.DoPlay();
                Instance.PlayButtonPressed();
            }
            SoundManager.Instance.fxSource.volume = 1f;

            StartCoroutine(ShowHouseAd());
        }

        /// <summary>
        /// Yields once to the end of the current frame and then finishes.
        /// </summary>
        IEnumerator ShowHouseAd()
        {
            yield return new WaitForEndOfFrame();
        }
        

        public void PlayButtonPressed()
        {
            // Must run before the IS_FEMALE check below, because ChangeCharacter writes that pref;
            // for example, item 5 stores 1 and the female character is shown.
            MadHeadStoreSprites.Instance.ChangeCharacter(PurchaseManager.GetSelectedItemIndex());

            if (PlayerPrefs.GetInt("IS_FEMALE") > 0)
                femaleChar.gameObject.SetActive(true);
            else
                maleChar.gameObject.SetActive(true);

            playerShadow.SetActive(true);

            PlayerController.Instance.ChangeChar();
            PlayerController.Instance.ChangeJersey();

            // Random.Range with int bounds excludes the upper bound, so any index from 0 to length
            // minus 1 can come out; ballSprites needs at least one entry.
            ObjectManager.Instance.item1.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = MadHeadStoreSprites.Instance.
                                                                                                       ballSprites[Random.Range(0, MadHeadStoreSprites.Instance.ballSprites.Length)];

            // A revival keeps the character from the round being revived instead of rereading the
            // pref.
            if (takeRevival)
            {
                takeRevival = false;
            }
            else
            {
                currCharacter = PlayerPrefs.GetInt("CURRENT_CHARACTER");
            }

            if (GlobalData.isInTutorial)
            {
                tutorial.SetActive(true);
            }
            else
            {
                firstGame = true;
            }

            StartCoroutine(ObjectManager.Instance.Again(1));
            // Both body parts get the same trigger, so torso and head restart in step.
            PlayerController.Instance.torso.GetComponent<Animator>().SetTrigger("force-idle");
            PlayerController.Instance.head.GetComponent<Animator>().SetTrigger("force-idle");

            // Per-round flags are cleared before stars spawn, so the new round does not inherit
            // the last round's high-score or angry state.
            ObjectManager.wasHighScoreAchieved = false;
            ObjectManager.isAngry = false;
            ObjectManager.Instance.SpawnStars();


        }

        void OnEnable()
        {
            // Each += here has a matching -= in OnDisable, so re-enabling never attaches a handler
            // twice.
            gameOver += OnGameOver;
            GameEvents.OnRevival += OnRevival;
            GameEvents.OnGamePlay += OnGameplay;
            GameEvents.OnItemPurchased += OnItemPurchased;
        }

        void OnDisable()
        {
            gameOver -= OnGameOver;
            GameEvents.OnRevival -= OnRevival;
            GameEvents.OnGamePlay -= OnGameplay;
            GameEvents.OnItemPurchased -= OnItemPurchased;
        }

        void OnItemPurchased()
        {
            MadHeadStoreSprites.Instance.ChangeCharacter(PurchaseManager.GetSelectedItemIndex());
        }

        void OnGameplay()
        {
            // DoPlay runs first so isGameOver is already false while PlayButtonPressed sets up the
            // round.
            DoPlay();
            PlayButtonPressed();
        }

        void OnRevival()
        {   
            OnPlayerReviveEvent();
        }

        public static void GameOverEvent()
        {
            // With no handler attached (component disabled), the call does nothing.
            if (gameOver != null)
            {
                gameOver();
            }
        }
        public static void OnPlayerReviveEvent()
        {
            if (onPlayerRevive != null)
            {
                // The flag is set before PlayButtonPressed, which reads it to keep currCharacter
                // and then clears it.
                takeRevival = true;
                Instance.DoPlay();
                Instance.PlayButtonPressed(); 
            }
          
        }

        void OnGameOver()
        {
            DoGameOver();
        }

        public void DoGameOver()
        {
            // Checked before the isGameOver guard, so during the tutorial every call asks
            // GameManager to end it.
            if (GlobalData.isInTutorial)
            {
                GameManager.TutorialEnd(Scenes.MadHead, 0f);
                return;
            }

            // A second call in the same round returns without reporting again.
            if (!isGameOver)
            {
                isGameOver = true;
                GameManager.GameOver(Scenes.MadHead, 0f);
                
            }
        }

        public void DoReset()
        {
            isGameOver = false;
        }

        public void DoPlay()
        {
            isGameOver = false;
            gameStarted = true;

        }

    }

}
