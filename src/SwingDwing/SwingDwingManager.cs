/*
 * Runs one round of the swing game in its scene. It also holds static handler lists that other
 * code subscribes to through static events and raises through static ...Event methods. Start reads
 * takeRevival and the FirstTimeTutorial preference to decide whether to reset or go straight into
 * play. PlayButtonPressed then raises the play-pressed handlers and starts InGamePlay, which shows
 * the circle and character after a quarter second. PlayerDied plays a break-apart effect and
 * raises the game-over event two seconds later; this instance handles that event in DoGameOver.
 * Retry, exit, revival and the end of the tutorial reload the scene, so state that must outlive a
 * round sits in static fields, while Instance and the instance fields are set afresh on each load.
 */
using System;
using System.Collections;
using System.Threading;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SwingDwing
{
	/// <summary>
	/// Awake publishes the running instance as Instance. Static members outlive scene reloads,
	/// while this component is replaced by the copy in each newly loaded scene.
	/// </summary>
	public class SwingDwingManager : MonoBehaviour
	{
		/// <summary>
		/// Each delegate type here except the last is paired with three things: a private static
		/// field holding its handler list, a static event below that edits that field, and a
		/// raiser. The raiser is a static ...Event method, or PlayButtonPressed for PlayPressed.
		/// </summary>
		public delegate void ScoreIncreased();

		/// <summary>
		/// DebuggerBrowsable Never hides the handler field from debugger variable windows. It has
		/// no effect on how handlers are stored or called.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SwingDwingManager.ScoreIncreased scoreIncreasedHandlers;

		public delegate void PlayPressed();

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SwingDwingManager.PlayPressed playPressedHandlers;

		public delegate void DiamondCollided();

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SwingDwingManager.DiamondCollided diamondCollidedHandlers;

		public delegate void BallCollidedWithLevel(string partName = "");

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SwingDwingManager.BallCollidedWithLevel ballCollidedWithLevelHandlers;

		public delegate void BallSpeedUpdate(float value);

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SwingDwingManager.BallSpeedUpdate ballSpeedUpdateHandlers;

		public delegate void SliderEnabled();

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SwingDwingManager.SliderEnabled sliderEnabledHandlers;

		public delegate void GameOver();

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SwingDwingManager.GameOver gameOverHandlers;

		public delegate void RubyScoreIncreased();

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SwingDwingManager.RubyScoreIncreased rubyScoreIncreasedHandlers;

		public delegate void OnPlayerDead();

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SwingDwingManager.OnPlayerDead playerDeadHandlers;

		public delegate void OnPlayerRevive();

		public bool isGameOver;

		/// <summary>
		/// Set in Awake, so after a reload it refers to the newest manager. None of the static
		/// methods in this class read it.
		/// </summary>
		public static SwingDwingManager Instance;

		public GameObject menuCanvas;

		public GameObject eventFilter;

		/// <summary>
		/// InGamePlay activates this object only after its quarter-second wait, so it appears
		/// slightly after the play sound.
		/// </summary>
		public CircleObject circleObject;

		/// <summary>
		/// PlayerDied reads children 0, 1 and 2 by index, and each must carry a SpriteRenderer.
		/// Fewer children makes GetChild throw.
		/// </summary>
		public GameObject deadSprite;

		public GameObject birdAnim;

		public TreeAnime treeAnim;

		public static Color bgColor;

		public static Color levelColor;

		public static Color barColor;

		public static bool timeStop;

		public static bool showInterstitial;

		public static bool wasInGameplay;

		public static bool gameStarted;

		public static bool isToShowRevivalOffer;

		public static bool isPeriodicRevival;

		public static bool showPeriodicRevival;

		public static int currentBaseIndex;

		public static bool fbScoreShare;

		/// <summary>
		/// Carries a pending revival across the scene reload. OnPlayerReviveEvent sets it, Start
		/// and OnGamePlay read it, and PlayButtonPressed clears it on its revival branch.
		/// </summary>
		public static bool takeRevival;

		public static bool didShowHousAd;

		public static int currCharacter;

		public static bool IS_IN_REVIVAL;

		[HideInInspector]
		public bool wasInTutorial;

		/// <summary>
		/// A static initializer runs once per run of the app, not per scene load, so after Start
		/// sets this false it stays false through later reloads.
		/// </summary>
		public static bool inHome = true;

		//
		// Events
		//
		public static event SwingDwingManager.ScoreIncreased OnSwingDwingScoreIncreased
		{
			// Lock-free add. The loop reads the current list, builds a combined list, and
			// publishes it with CompareExchange only if the field still holds the list that was
			// read. If another thread changed the field in between, the loop retries with the
			// newer list, so no handler is lost.
			add
			{
				ScoreIncreased scoreIncreased = scoreIncreasedHandlers;
				ScoreIncreased scoreIncreased2;
				do
				{
					scoreIncreased2 = scoreIncreased;
					// Example: the field holds handler A and value is B. Combine builds A+B; if
					// the field still holds A, it becomes A+B and the returned A ends the loop.
					scoreIncreased = Interlocked.CompareExchange<ScoreIncreased>(ref scoreIncreasedHandlers, (ScoreIncreased)System.Delegate.Combine(scoreIncreased2, value), scoreIncreased);
				}
				while ((object)scoreIncreased != scoreIncreased2);
			}
			// Removing a handler that is not in the list leaves the list as it was. Removing the
			// last handler leaves null, which the raisers check for before calling.
			remove
			{
				ScoreIncreased scoreIncreased = scoreIncreasedHandlers;
				ScoreIncreased scoreIncreased2;
				do
				{
					scoreIncreased2 = scoreIncreased;
					scoreIncreased = Interlocked.CompareExchange<ScoreIncreased>(ref scoreIncreasedHandlers, (ScoreIncreased)System.Delegate.Remove(scoreIncreased2, value), scoreIncreased);
				}
				while ((object)scoreIncreased != scoreIncreased2);
			}
		}

		/// <summary>
		/// Same compare-and-swap pattern as OnSwingDwingScoreIncreased. This list is raised only
		/// from PlayButtonPressed, before any play state is changed.
		/// </summary>
		public static event SwingDwingManager.PlayPressed OnSwingDwingPlayPressed
		{
			add
			{
				PlayPressed playPressed = playPressedHandlers;
				PlayPressed playPressed2;
				do
				{
					playPressed2 = playPressed;
					playPressed = Interlocked.CompareExchange<PlayPressed>(ref playPressedHandlers, (PlayPressed)System.Delegate.Combine(playPressed2, value),
						playPressed);
				}
				while ((object)playPressed != playPressed2);
			}
			remove
			{
				PlayPressed playPressed = playPressedHandlers;
				PlayPressed playPressed2;
				do
				{
					playPressed2 = playPressed;
					playPressed = Interlocked.CompareExchange<PlayPressed>(ref playPressedHandlers, (PlayPressed)System.Delegate.Remove(playPressed2, value),
						playPressed);
				}
				while ((object)playPressed != playPressed2);
			}
		}

		public static event SwingDwingManager.DiamondCollided OnSwingDwingDiamondCollided
		{
			add
			{
				DiamondCollided diamondCollided = diamondCollidedHandlers;
				DiamondCollided diamondCollided2;
				do
				{
					diamondCollided2 = diamondCollided;
					diamondCollided = Interlocked.CompareExchange<DiamondCollided>(ref diamondCollidedHandlers, (DiamondCollided)System.Delegate.Combine(diamondCollided2, value),
						diamondCollided);
				}
				while ((object)diamondCollided != diamondCollided2);
			}
			remove
			{
				DiamondCollided diamondCollided = diamondCollidedHandlers;
				DiamondCollided diamondCollided2;
				do
				{
					diamondCollided2 = diamondCollided;
					diamondCollided = Interlocked.CompareExchange<DiamondCollided>(ref diamondCollidedHandlers, (DiamondCollided)System.Delegate.Remove(diamondCollided2, value),
						diamondCollided);
				}
				while ((object)diamondCollided != diamondCollided2);
			}
		}

		public static event SwingDwingManager.BallCollidedWithLevel OnSwingDwingBallCollidedwithLevel
		{
			add
			{
				BallCollidedWithLevel ballCollidedWithLevel = ballCollidedWithLevelHandlers;
				BallCollidedWithLevel ballCollidedWithLevel2;
				do
				{
					ballCollidedWithLevel2 = ballCollidedWithLevel;
					ballCollidedWithLevel = Interlocked.CompareExchange<BallCollidedWithLevel>(ref ballCollidedWithLevelHandlers, (BallCollidedWithLevel)System.Delegate.Combine(ballCollidedWithLevel2, value),
						ballCollidedWithLevel);
				}
				while ((object)ballCollidedWithLevel != ballCollidedWithLevel2);
			}
			remove
			{
				BallCollidedWithLevel ballCollidedWithLevel = ballCollidedWithLevelHandlers;
				BallCollidedWithLevel ballCollidedWithLevel2;
				do
				{
					ballCollidedWithLevel2 = ballCollidedWithLevel;
					ballCollidedWithLevel = Interlocked.CompareExchange<BallCollidedWithLevel>(ref ballCollidedWithLevelHandlers, (BallCollidedWithLevel)System.Delegate.Remove(ballCollidedWithLevel2, value),
						ballCollidedWithLevel);
				}
				while ((object)ballCollidedWithLevel != ballCollidedWithLevel2);
			}
		}

		public static event SwingDwingManager.BallSpeedUpdate OnSwingDwingBallSpeedUpdate
		{
			add
			{
				BallSpeedUpdate ballSpeedUpdate = ballSpeedUpdateHandlers;
				BallSpeedUpdate ballSpeedUpdate2;
				do
				{
					ballSpeedUpdate2 = ballSpeedUpdate;
					ballSpeedUpdate = Interlocked.CompareExchange<BallSpeedUpdate>(ref ballSpeedUpdateHandlers, (BallSpeedUpdate)System.Delegate.Combine(ballSpeedUpdate2, value),
						ballSpeedUpdate);
				}
				while ((object)ballSpeedUpdate != ballSpeedUpdate2);
			}
			remove
			{
				BallSpeedUpdate ballSpeedUpdate = ballSpeedUpdateHandlers;
				BallSpeedUpdate ballSpeedUpdate2;
				do
				{
					ballSpeedUpdate2 = ballSpeedUpdate;
					ballSpeedUpdate = Interlocked.CompareExchange<BallSpeedUpdate>(ref ballSpeedUpdateHandlers, (BallSpeedUpdate)System.Delegate.Remove(ballSpeedUpdate2, value),
						ballSpeedUpdate);
				}
				while ((object)ballSpeedUpdate != ballSpeedUpdate2);
			}
		}

		public static event SwingDwingManager.SliderEnabled OnSwingDwingSliderEnabled
		{
			add
			{
				SliderEnabled sliderEnabled = sliderEnabledHandlers;
				SliderEnabled sliderEnabled2;
				do
				{
					sliderEnabled2 = sliderEnabled;
					sliderEnabled = Interlocked.CompareExchange<SliderEnabled>(ref sliderEnabledHandlers, (SliderEnabled)System.Delegate.Combine(sliderEnabled2, value),
						sliderEnabled);
				}
				while ((object)sliderEnabled != sliderEnabled2);
			}
			remove
			{
				SliderEnabled sliderEnabled = sliderEnabledHandlers;
				SliderEnabled sliderEnabled2;
				do
				{
					sliderEnabled2 = sliderEnabled;
					sliderEnabled = Interlocked.CompareExchange<SliderEnabled>(ref sliderEnabledHandlers, (SliderEnabled)System.Delegate.Remove(sliderEnabled2, value),
						sliderEnabled);
				}
				while ((object)sliderEnabled != sliderEnabled2);
			}
		}

		/// <summary>
		/// This instance subscribes its own OnGameOver here in OnEnable, so raising GameOverEvent
		/// leads to DoGameOver.
		/// </summary>
		public static event SwingDwingManager.GameOver OnSwingDwingGameOver
		{
			add
			{
				GameOver gameOver = gameOverHandlers;
				GameOver gameOver2;
				do
				{
					gameOver2 = gameOver;
					gameOver = Interlocked.CompareExchange<GameOver>(ref gameOverHandlers, (GameOver)System.Delegate.Combine(gameOver2, value), gameOver);
				}
				while ((object)gameOver != gameOver2);
			}
			remove
			{
				GameOver gameOver = gameOverHandlers;
				GameOver gameOver2;
				do
				{
					gameOver2 = gameOver;
					gameOver = Interlocked.CompareExchange<GameOver>(ref gameOverHandlers, (GameOver)System.Delegate.Remove(gameOver2, value), gameOver);
				}
				while ((object)gameOver != gameOver2);
			}
		}

		public static event SwingDwingManager.RubyScoreIncreased OnSwingDwingRubyScoreIncreased
		{
			add
			{
				RubyScoreIncreased rubyScoreIncreased = rubyScoreIncreasedHandlers;
				RubyScoreIncreased rubyScoreIncreased2;
				do
				{
					rubyScoreIncreased2 = rubyScoreIncreased;
					rubyScoreIncreased = Interlocked.CompareExchange<RubyScoreIncreased>(ref rubyScoreIncreasedHandlers, (RubyScoreIncreased)System.Delegate.Combine(rubyScoreIncreased2, value),
						rubyScoreIncreased);
				}
				while ((object)rubyScoreIncreased != rubyScoreIncreased2);
			}
			remove
			{
				RubyScoreIncreased rubyScoreIncreased = rubyScoreIncreasedHandlers;
				RubyScoreIncreased rubyScoreIncreased2;
				do
				{
					rubyScoreIncreased2 = rubyScoreIncreased;
					rubyScoreIncreased = Interlocked.CompareExchange<RubyScoreIncreased>(ref rubyScoreIncreasedHandlers, (RubyScoreIncreased)System.Delegate.Remove(rubyScoreIncreased2, value),
						rubyScoreIncreased);
				}
				while ((object)rubyScoreIncreased != rubyScoreIncreased2);
			}
		}

		public static event SwingDwingManager.OnPlayerDead OnSwingDwingPlayerDead
		{
			add
			{
				OnPlayerDead onPlayerDead = playerDeadHandlers;
				OnPlayerDead onPlayerDead2;
				do
				{
					onPlayerDead2 = onPlayerDead;
					onPlayerDead = Interlocked.CompareExchange<OnPlayerDead>(ref playerDeadHandlers, (OnPlayerDead)System.Delegate.Combine(onPlayerDead2, value),
						onPlayerDead);
				}
				while ((object)onPlayerDead != onPlayerDead2);
			}
			remove
			{
				OnPlayerDead onPlayerDead = playerDeadHandlers;
				OnPlayerDead onPlayerDead2;
				do
				{
					onPlayerDead2 = onPlayerDead;
					onPlayerDead = Interlocked.CompareExchange<OnPlayerDead>(ref playerDeadHandlers, (OnPlayerDead)System.Delegate.Remove(onPlayerDead2, value),
						onPlayerDead);
				}
				while ((object)onPlayerDead != onPlayerDead2);
			}
		}

		//
		// MonoBehaviour methods
		//
		private void Awake()
		{
			// Each scene load runs Awake on the new manager, so Instance moves to it before any
			// Start runs.
			Instance = this;
		}

		private void Start()
		{
			didShowHousAd = true;
			// Time.timeScale is global and survives scene loads, so it is set back to 1 here in
			// case the previous round left it changed.
			Time.timeScale = 1f;
			gameStarted = false;
			// Tutorial stages pass through PlayerPrefs. DoGameOver moves 0 to 1 at the end of the
			// tutorial, the check below moves 1 to 2 on the next load, and this check moves 2 to 3
			// on the load after that. Because this check runs first, a single Start advances at
			// most one stage.
			if (PlayerPrefs.GetInt("FirstTimeTutorial") == 2)
			{
				SwingDwingManager.inHome = false;
				PlayerPrefs.SetInt("FirstTimeTutorial", 3);
			}
			// A normal load only clears the game-over flag and waits for play. A revival load
			// marks play as started and presses play by itself.
			if (takeRevival == false)
			{
				DoReset();
			}
			else
			{
				DoPlay();
				// Invoke by method name: renaming PlayButtonPressed breaks this silently. At the
				// time of the call takeRevival is still true, so PlayButtonPressed takes its
				// revival branch.
				base.Invoke("PlayButtonPressed", 0.01f);
			}
			// Stage 1 means the tutorial just ended. The stage is stored as 2, tutorial mode is
			// turned off, and play is pressed at once so the player lands straight in a round.
			if (PlayerPrefs.GetInt("FirstTimeTutorial") == 1)
			{
				PlayerPrefs.SetInt("FirstTimeTutorial", 2);
				GlobalData.isInTutorial = false;
				PlayButtonPressed();
			}
			// Runs after the first rendered frame of this scene, then shows the tree and turns off
			// the event filter object.
			StartCoroutine(ShowHouseAd());
			// Begins a self-rescheduling loop; each call queues the next one.
			base.Invoke("PlayBirdFlyAnim", 4f);
		}

		private void PlayBirdFlyAnim()
		{
			if (UnityEngine.Random.Range(0, 10) < 3)
			{
				int flyDirection = ((UnityEngine.Random.Range(0, 10) >= 5) ? (-1) : 1);
			}
			// The int overload of Random.Range excludes its upper bound, so the next call comes
			// after 6 or 7 seconds.
			base.Invoke("PlayBirdFlyAnim", UnityEngine.Random.Range(6, 8));
		}

		private IEnumerator ShowHouseAd()
		{
			// Waiting one frame end lets the rest of the scene finish its own Start before the
			// tree is enabled.
			yield return new WaitForEndOfFrame();
			treeAnim.EnableTree();
			eventFilter.SetActive(false);
		}

		public void PlayButtonPressed()
		{
			// Subscribers run before isPeriodicRevival and takeRevival are changed, so they still
			// see the values from before play.
			if (playPressedHandlers != null)
			{
				playPressedHandlers();
			}
			isPeriodicRevival = false;
			if (GlobalData.isInTutorial)
			{
				InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(value: true);
			}
			// A revival keeps the character already chosen and hides the tree instead of animating
			// it. A fresh play plays the button sound, loads the saved character index and moves
			// the tree.
			if (takeRevival)
			{
				takeRevival = false;
				treeAnim.gameObject.SetActive(value: false);
			}
			else
			{
				SoundManager.PlaySound(SwingDwingSoundClips.Instance.playButtonSound);
				SwingDwingManager.currCharacter = PlayerPrefs.GetInt("CURRENT_CHARACTER");
				treeAnim.MoveTree();
			}
			// Runs on both branches, so revived and fresh rounds share the same delayed start.
			StartCoroutine(InGamePlay());
		}

		private IEnumerator InGamePlay()
		{
			SoundManager.PlaySound(SwingDwingSoundClips.Instance.hammerStart);
			SwingDwingPlayer.Instance.ChangeChar();
			// WaitForSeconds uses scaled time; Start has set timeScale to 1, so this is a quarter
			// second of real time.
			yield return new WaitForSeconds(0.25f);
			circleObject.gameObject.SetActive(value: true);
			// Marked before the character becomes visible, within the same frame.
			GlobalData.isInGamePlay = true;
			SwingDwingPlayer.Instance.character.gameObject.SetActive(value: true);
			_ = (SwingDwingGlobalData.GamePassed == 0 || ScoreManager.HighScoreSwingDwing < 15) && ScoreManager.Score == 0;
		}
		
		//
		// Static methods
		//
		/// <summary>
		/// The point at x pos on origin's row, turned about origin by angle in radians, as
		/// RotateWithAngle takes it.
		/// </summary>
		public static Vector3 GetRotatedPos(GameObject origin, float pos, float angle)
		{
			// Example: origin at (2,1,0), pos 3 and angle π give p = (3,1,0). Rotating p half a
			// turn about the origin lands at (1,1).
			return RotateWithAngle(origin.transform.localPosition, new UnityEngine.Vector3(pos, origin.transform.localPosition.y, origin.transform.localPosition.z), angle);
		}

		/// <summary>
		/// Rotates p about o by angle in radians, counter-clockwise, in the x-y plane. Example: o =
		/// (0,0) and p = (1,0) with angle π/2 give x = 0·1 − 1·0 + 0 = 0 and y = 1·1 + 0·0 + 0 = 1,
		/// so the result is (0,1).
		/// </summary>
		public static Vector3 RotateWithAngle(Vector3 o, Vector3 p, float angle)
		{
			// Only x and y are computed. z keeps the value it starts with from PV.V_0_0_0, and p.z
			// is ignored.
			Vector3 rotated = PV.V_0_0_0;
			rotated.x = UnityEngine.Mathf.Cos(angle) * (p.x - o.x) - UnityEngine.Mathf.Sin(angle) * (p.y - o.y) + o.x;
			rotated.y = UnityEngine.Mathf.Sin(angle) * (p.x - o.x) + UnityEngine.Mathf.Cos(angle) * (p.y - o.y) + o.y;
			return rotated;
		}

		private void OnEnable()
		{
			// OnSwingDwingGameOver is static and outlives this object. Pairing the add here with
			// the remove in OnDisable keeps a manager destroyed by a reload from still receiving
			// game over.
			OnSwingDwingGameOver += OnGameOver;
			GameEvents.OnGamePlay += OnGamePlay;
			GameEvents.OnRevival += OnPlayerReviveEvent;
		}

		private void OnDisable()
		{
			// Without these removals, the destroyed manager's handlers would stay in the static
			// lists and run against destroyed scene objects after the next reload.
			OnSwingDwingGameOver -= OnGameOver;
			GameEvents.OnGamePlay -= OnGamePlay;
			GameEvents.OnRevival -= OnPlayerReviveEvent;
		}


		private void OnGamePlay()
		{
			// A revival plays from Start on the reload that OnPlayerReviveEvent asked for.
			if (takeRevival)
			{
				return;
			}
			DoPlay();
			PlayButtonPressed();
		}

		//
		// Methods
		//
		public void PlayerDied(Transform playerTransform)
		{
			// Shakes the main camera. Camera.main must carry a SwingDwingCameraShake, or
			// GetComponent returns null and the call throws.
			Camera.main.GetComponent<SwingDwingCameraShake>().ShakeCamera(0.2f, 0.1f, 0.001f);
			SoundManager.PlaySound(SwingDwingSoundClips.Instance.charFail);
			deadSprite.SetActive(value: true);
			// Colors the three pieces from the first three skin colors of the current character,
			// so skinColors needs at least three entries.
			deadSprite.transform.GetChild(0).GetComponent<SpriteRenderer>().color = SwingDwingPlayer.Instance.character.skinColors[0];
			deadSprite.transform.GetChild(1).GetComponent<SpriteRenderer>().color = SwingDwingPlayer.Instance.character.skinColors[1];
			deadSprite.transform.GetChild(2).GetComponent<SpriteRenderer>().color = SwingDwingPlayer.Instance.character.skinColors[2];
			float sizeReduction = UnityEngine.Random.Range(0f, 0.2f);
			// Each piece grows to a uniform scale between 1.8 and 2 over 0.2 seconds, with a
			// separate random size for each piece.
			deadSprite.transform.GetChild(0).DOScale(new UnityEngine.Vector3(2f - sizeReduction, 2f - sizeReduction, 1f), 0.2f);
			sizeReduction = UnityEngine.Random.Range(0f, 0.2f);
			deadSprite.transform.GetChild(1).DOScale(new UnityEngine.Vector3(2f - sizeReduction, 2f - sizeReduction, 1f), 0.2f);
			sizeReduction = UnityEngine.Random.Range(0f, 0.2f);
			deadSprite.transform.GetChild(2).DOScale(new UnityEngine.Vector3(2f - sizeReduction, 2f - sizeReduction, 1f), 0.2f);
			// The pieces are placed left, middle and right: x in [−0.75,−0.25], [−0.25,0.25] and
			// [0.25,0.75]. The right piece starts a little higher.
			deadSprite.transform.GetChild(0).localPosition = new UnityEngine.Vector3(UnityEngine.Random.Range(-0.75f, -0.25f), UnityEngine.Random.Range(0f, 0.25f), 0f);
			deadSprite.transform.GetChild(1).localPosition = new UnityEngine.Vector3(UnityEngine.Random.Range(-0.25f, 0.25f), UnityEngine.Random.Range(0f, 0.25f), 0f);
			deadSprite.transform.GetChild(2).localPosition = new UnityEngine.Vector3(UnityEngine.Random.Range(0.25f, 0.75f), UnityEngine.Random.Range(0.25f, 0.5f), 0f);
			// The int overload is used, so each piece gets a whole-degree tilt from 0 to 179.
			deadSprite.transform.GetChild(0).localEulerAngles = new UnityEngine.Vector3(0f, 0f, UnityEngine.Random.Range(0, 180));
			deadSprite.transform.GetChild(1).localEulerAngles = new UnityEngine.Vector3(0f, 0f, UnityEngine.Random.Range(0, 180));
			deadSprite.transform.GetChild(2).localEulerAngles = new UnityEngine.Vector3(0f, 0f, UnityEngine.Random.Range(0, 180));
			// Local offsets are set first; moving the parent then places the whole group where the
			// player was.
			deadSprite.transform.position = playerTransform.position;
			// The falls are staggered by both delay and duration. The last piece starts at 1.1
			// seconds and ends at 7.1, well after the game over raised at 2 seconds.
			deadSprite.transform.GetChild(0).DOLocalMoveY(-1f, 3.6f).SetDelay(0.5f);
			deadSprite.transform.GetChild(1).DOLocalMoveY(-1f, 5f).SetDelay(0.9f);
			deadSprite.transform.GetChild(2).DOLocalMoveY(-1f, 6f).SetDelay(1.1f);
			// The game over is deferred so the break-apart effect is visible before the round
			// ends.
			StartCoroutine(CallGameover());
		}

		private IEnumerator CallGameover()
		{
			// GameOverEvent reaches every current subscriber, including this manager's OnGameOver.
			yield return new WaitForSeconds(2f);
			GameOverEvent();
		}

		public void PlayIsPressed()
		{
			// Same steps as OnGamePlay but with no takeRevival check, so calling this during a
			// pending revival plays on the revival branch.
			DoPlay();
			PlayButtonPressed();
		}

		//
		// Events
		//
		public static void ScoreIncreaseEvent()
		{
			// A delegate with no subscribers is null, and calling it would throw, so each raiser
			// checks first and does nothing when the list is empty.
			if (scoreIncreasedHandlers != null)
			{
				scoreIncreasedHandlers();
			}
		}

		public static void BallCollidedWithLevelEvent(string partName = "")
		{
			if (ballCollidedWithLevelHandlers != null)
			{
				ballCollidedWithLevelHandlers(partName);
			}
		}

		public static void BallSpeedUpdateEvent(float value)
		{
			if (ballSpeedUpdateHandlers != null)
			{
				ballSpeedUpdateHandlers(value);
			}
		}

		public static void SliderEnabledEvent()
		{
			if (sliderEnabledHandlers != null)
			{
				sliderEnabledHandlers();
			}
		}

		public static void GameOverEvent()
		{
			if (gameOverHandlers != null)
			{
				gameOverHandlers();
			}
		}

		public static void DiamondCollidedEvent()
		{
			if (diamondCollidedHandlers != null)
			{
				diamondCollidedHandlers();
			}
		}

		public static void RubyScoreIncreaseEvent()
		{
			if (rubyScoreIncreasedHandlers != null)
			{
				rubyScoreIncreasedHandlers();
			}
		}

		public static void OnPlayerDeadEvent()
		{
			if (playerDeadHandlers != null)
			{
				playerDeadHandlers();
			}
		}

		public static void OnPlayerReviveEvent()
		{
			// Both flags are static so they survive the reload. Start then sees takeRevival and
			// goes straight into play instead of resetting.
			IS_IN_REVIVAL = true;
			takeRevival = true;
			// Static and subscribed from OnEnable to GameEvents.OnRevival. It reloads the scene
			// rather than restoring the current one.
			Navigation.LoadScene(Scenes.SwingDwing, 0f);
		}

		private void OnGameOver()
		{
			DoGameOver();
		}

		public void DoExitPressed()
		{
			GlobalData.isInTutorial = false;
			Navigation.LoadScene(Scenes.SwingDwing, 0f);
		}

		public void OnRetry()
		{
			Navigation.LoadScene(Scenes.SwingDwing, 0f);
		}

		public void DoGameOver()
		{
			// The tutorial round never counts as a game over. It only advances stage 0 to 1, if
			// still at 0, and reloads so Start can continue the stage sequence.
			if (GlobalData.isInTutorial)
			{
				GlobalData.isInTutorial = false;
				if (PlayerPrefs.GetInt("FirstTimeTutorial") == 0)
				{
					PlayerPrefs.SetInt("FirstTimeTutorial", 1);
				}
				Navigation.LoadScene(Scenes.SwingDwing, 0f);
			}
			else
			{
				// Guard against a second game over in the same round. The first call sets the
				// flag, so later calls return before GamePassed is counted again. DoPlay and
				// DoReset clear the flag.
				if (SwingDwingGlobalData.isGameOver)
				{
					return;
				}
				GlobalData.isInGamePlay = false;
				wasInGameplay = true;
				// Counted before GameManager.GameOver runs, so anything it reads already includes
				// this round.
				SwingDwingGlobalData.GamePassed++;
				SwingDwingGlobalData.isGameOver = true;
				// Hands the end of the round to GameManager for this scene. isInGamePlay was
				// cleared first, so game-over handling sees play as stopped.
				GameManager.GameOver(Scenes.SwingDwing, 0f);
			}
		}

		public void DoReset()
		{
			// Clears only the game-over guard, leaving gameStarted and pause as they were, so a
			// fresh load waits on the menu.
			SwingDwingGlobalData.isGameOver = false;
		}

		public void DoPlay()
		{
			// Clearing the guard lets DoGameOver end this round. gameStarted and the pause flag
			// mark play as running.
			SwingDwingGlobalData.isGameOver = false;
			SwingDwingManager.gameStarted = true;
			GlobalData.isInPause = false;
		}
	}
}
