/*
 * Drives MadHead through Host.Load, Host.Click and Engine ticks, then checks manager singletons,
 * GlobalData flags and PlayerPrefs. Load and Play bring a round to its first ball. Touch sets the
 * current ball's position directly and ticks twice so that the contact is handled, and HeadBalls
 * repeats that on the head. Pointer presses are set and released on separate ticks so the tap
 * reaches the player.
 */
using System.Linq;
using Example;
using Madhead;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The MadHead game through the scene builder and the frame loop: a round starts from the
	/// in-game Play button, taps jump, and the ball meets what it touches through the physics step.
	/// </summary>
	public class MadHeadTests : GameTest
	{
		/// <summary>
		/// These are read through Instance on each use because a restarted round has new instances,
		/// as the revival and bonus tests assert.
		/// </summary>
		static ObjectManager Objects => ObjectManager.Instance;
		static PlayerController Player => PlayerController.Instance;
		/// <summary>
		/// Reads the current ball each time because a header replaces it.
		/// </summary>
		static Items Ball => Objects.currentObject.GetComponent<Items>();

		/// <summary>
		/// Loads the scene and, unless the tutorial is wanted, marks it seen; Play then throws the
		/// first ball.
		/// </summary>
		static void Load(bool tutorial = false)
		{
			Host.Load(Scenes.MadHead);
			// The 0.5 s wait lets the scene finish building before anything is clicked.
			Engine.Run(0.5f);
			if (!tutorial)
			{
				// Consumes the once-per-mode tutorial offer so that Play starts a normal round.
				Stats.IsToShowTutorial();
			}
		}

		static void Play(string button = "Play")
		{
			Assert.True(Host.Click(button), "no button " + button);
			// The 2 s wait lets the first ball be thrown.
			Engine.Run(2f);
		}

		/// <summary>
		/// Puts the current ball at a point (or on an object) and runs the frames of one physics step.
		/// </summary>
		static void Touch(Vector3 at)
		{
			Objects.currentObject.position = at;
			// The ball is placed rather than moved, so the contact only shows on the next tick's
			// physics step and is handled on the one after.
			Engine.Tick();
			Engine.Tick();
		}

		static void Touch(GameObject target) => Touch(target.transform.position);

		static void HeadBalls(int count)
		{
			for (int i = 0; i < count; i++)
			{
				Touch(Player.head);
				// After 0.4 s the next ball has replaced the headed one; 0.3 s is already enough
				// in the scoring test.
				Engine.Run(0.4f);
			}
		}

		/// <summary>
		/// This point is 0.2 below the ground's top at x = 3, so a ball placed here meets the
		/// ground.
		/// </summary>
		static readonly Vector3 Ground = new Vector3(3f, MadHeadScene.GroundTop - 0.2f, 0f);

		[Fact]
		public void PlayThrowsABallAndATapJumps()
		{
			Load();
			Play();
			Assert.True(MadHeadManager.gameStarted);
			Assert.True(Player.gameObject.activeSelf && Player == Object.FindObjectOfType<MadHeadManager>().maleChar);
			Assert.NotNull(Objects.currentObject);
			Assert.Contains("(Clone)", Objects.currentObject.name);

			// A press on one tick and the release on the next make one tap, which starts a jump
			// with upward velocity above 5.
			Engine.SetPointer(true, new Vector2(540f, 960f));
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(540f, 960f));
			Engine.Tick();
			Assert.False(Player.canJump);
			Assert.True(Player.hasJump);
			Assert.True(Player.GetComponent<Rigidbody2D>().velocity.y > 5f);
			Assert.Contains("play-jump", Player.torso.GetComponent<Animator>().Triggers);

			// After a second the player has landed and may jump again.
			Engine.Run(1f);
			Assert.True(Player.canJump);
		}

		[Fact]
		public void HeadingTheBallScoresAndBringsTheNextBall()
		{
			Load();
			Play();
			Transform first = Objects.currentObject;
			Touch(Player.head);
			Assert.Equal(1, ScoreManager.Score);
			Engine.Run(0.3f);
			Assert.NotSame(first, Objects.currentObject);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void AMissEndsTheRunAndTheFlowSavesTheScoreAndPaysTheRubies(bool side)
		{
			Load();
			Play();
			HeadBalls(1);
			// The star is moved onto the ball so that the run collects one ruby, which the game
			// over has to pay into the balance.
			Objects.star.position = Objects.currentObject.position;
			Engine.Tick();
			Engine.Tick();
			Touch(side ? new Vector3(0f, MadHeadScene.GroundTop + 1f, 0f) : Ground);
			Assert.False(Player.isAlive);
			// The round is kept so the test can check that it is replaced 2 s after game over.
			MadHeadManager round = MadHeadManager.Instance;
			// A side hit shows the angry face for half a second first.
			Engine.Run(side ? 0.52f : 0f);

			Assert.True(GlobalData.isInGameOver && MadHeadManager.isGameOver);
			Assert.False(Player.GetComponent<Animator>().enabled);
			Assert.Equal(1, PlayerPrefs.GetInt(CONSTANT.KEY_HS_MAD_HEAD));
			Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
			Engine.Run(2f);
			Assert.NotSame(round, MadHeadManager.Instance);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ABombKillsUnlessTheHelmetTakesIt(bool helmet)
		{
			Load();
			Play();
			if (helmet)
			{
				Player.GotHelmet();
			}
			Ball.isBomb = true;
			// The test marks the ball as a bomb and makes its collider a trigger.
			Ball.GetComponent<CircleCollider2D>().isTrigger = true;
			Touch(Player.head);

			Assert.Equal(helmet, Player.isAlive);
			Assert.False(Player.helmet.activeSelf || Player.isHelmetOn);
			Assert.Equal(helmet ? 1 : 0, ScoreManager.Score);
			// A helmet that takes the bomb falls off as a "Helmet(Clone)" body, and the header
			// still scores 1.
			Assert.Equal(helmet, Object.FindObjectsOfType<Rigidbody2D>().Any(b => b.name == "Helmet(Clone)"));
			Assert.Equal(!helmet, GlobalData.isInGameOver);
		}

		[Fact]
		public void TheBallPicksUpTheHelmet()
		{
			Load();
			Play();
			// The icon is activated so that the ball can reach it; picking it up hides it and puts
			// the helmet on.
			Objects.helmetIcon.SetActive(true);
			Touch(Objects.helmetIcon);
			Assert.False(Objects.helmetIcon.activeSelf);
			Assert.True(Player.isHelmetOn && Player.helmet.activeSelf);
		}

		[Fact]
		public void AStarGivesARuby()
		{
			Load();
			Play();
			Objects.star.position = new Vector3(2f, 0f, 1f);
			Touch(Objects.star.gameObject);
			Assert.Equal(1, CurrencyManager.Ruby);
			// After the pickup the star is parked at x -1000.
			Assert.Equal(-1000f, Objects.star.position.x);
		}

		[Fact]
		public void ALevelIsWonAtItsTargetScore()
		{
			Load();
			Assert.True(Host.Click("LevelSelect"));
			Engine.Run(1f);
			Play("Easy1");
			Assert.True(LevelManager.IsInLevel);
			// Ten headers reach Easy 1's target, which completes the level and unlocks Easy 2.
			HeadBalls(10);

			Assert.True(LevelManager.IsLevelComplete);
			Assert.True(LevelManager.IsLevelUnlocked(new LevelInfo { levelNumber = 2, levelType = LevelType.Easy }));
		}

		[Theory]
		[InlineData(-1f)]
		[InlineData(1f)]
		public void ALevelsShieldSpecialShowsTheHelmetOnTheThrowSide(float side)
		{
			Load();
			Assert.True(Host.Click("LevelSelect"));
			Engine.Run(1f);
			Play("Easy1");
			HeadBalls(4);
			// Easy 1's first special, the sixth ball, is its shield; ballPoint's x scale gives the side.
			Vector3 scale = Objects.ballPoint.localScale;
			// Only the sign of the x scale changes. The helmet icon's x times side must fall in 0
			// to 6, so it appears on that side.
			Objects.ballPoint.localScale = new Vector3(Mathf.Abs(scale.x) * side, scale.y, scale.z);
			HeadBalls(1);

			Assert.True(Objects.helmetIcon.activeSelf);
			Assert.InRange(Objects.helmetIcon.transform.localPosition.x * side, 0f, 6f);
		}

		[Fact]
		public void AMissFailsTheLevel()
		{
			Load();
			Assert.True(Host.Click("LevelSelect"));
			Engine.Run(1f);
			Play("Easy1");
			Touch(Ground);

			Assert.False(LevelManager.IsInLevel || LevelManager.IsLevelComplete);
			Assert.True(GlobalData.isInGameOver);
			// The MadHead game-over flag stays false here; in a level a miss only fails the level.
			Assert.False(MadHeadManager.isGameOver);
		}

		[Theory]
		[InlineData(LevelType.Medium, 1, 20)]
		[InlineData(LevelType.Hard, 2, 33)]
		public void ALevelReadsItsOwnTypesTable(LevelType type, int number, int target)
		{
			Load();
			// The level is started directly, skipping level select. The private levelScore field,
			// read by reflection, holds each type's target: 20 for Medium 1 and 33 for Hard 2.
			LevelManager.LevelPlay(new LevelInfo { levelType = type, levelNumber = number });
			Engine.Run(2f);
			Assert.Equal(target, typeof(ObjectManager).GetField("levelScore", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Objects));
		}

		[Fact]
		public void TheBonusRoundShowersStarsForTenSecondsThenRestarts()
		{
			Load();
			Assert.True(Host.Click("BonusRound"));
			Play();
			ObjectManager bonus = Objects;
			// After Play the bonus round shows more than 40 active stars.
			Assert.True(Object.FindObjectsOfType<ZoomInOut>().Count(z => z.name == "Star" && z.gameObject.activeInHierarchy) > 40);
			Engine.Run(7f);
			Assert.Same(bonus, ObjectManager.Instance);
			// At 7 s the round is still running, and after 15 s in all the ObjectManager has been
			// replaced by a restart.
			Engine.Run(8f);
			Assert.NotSame(bonus, ObjectManager.Instance);
		}

		[Fact]
		public void TheRevivalButtonIsHiddenAndAnAcceptedOfferThrowsABall()
		{
			Load();
			// Host.Click returns false, so the revival button cannot be clicked.
			Assert.False(Host.Click("MadHeadRevival"));
			Notification.OpenPopUp("continue", string.Empty, NotificationType.RevivalOffer);
			Play("YesButton");
			Assert.True(GlobalData.isInRevival && MadHeadManager.gameStarted);
			Play("ResumeButton");
			Assert.NotNull(Objects.currentObject);
		}

		[Fact]
		public void TheTutorialStopsTheBallUntilATapAndAMissEndsIt()
		{
			Load(tutorial: true);
			Play();
			Assert.True(GlobalData.isInTutorial);
			Assert.True(Object.FindObjectOfType<MadHeadManager>().tutorial.activeSelf);
			Engine.Run(1.5f);
			// After 1.5 s the tutorial holds the ball kinematic and shows the tap hand.
			Assert.True(Ball.isPaused && Ball.GetComponent<Rigidbody2D>().isKinematic);
			Assert.True(Objects.taphand.activeSelf);

			Engine.SetPointer(true, new Vector2(540f, 960f));
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(540f, 960f));
			Engine.Tick();
			// The tap releases the ball with a sideways speed.
			Assert.False(Ball.GetComponent<Rigidbody2D>().isKinematic);
			Assert.True(Ball.GetComponent<Rigidbody2D>().velocity.x != 0f);

			Touch(Ground);
			Assert.False(GlobalData.isInTutorial || GlobalData.isInGameOver);
			// A miss in the tutorial ends it without game over and starts a scene load.
			Assert.True(Navigation.isInLoading);
		}

		[Fact]
		public void TheChosenKitDressesTheFemalePlayer()
		{
			Load();
			// Setting index 5 and raising the purchase event makes the store sprites switch to the
			// female player with the Korea kit.
			PlayerPrefs.SetInt(PurchaseManager.KEY_SELECTED_ITEM_INDEX(), 5);
			GameEvents.OnItemPurchased();
			MadHeadStoreSprites sprites = MadHeadStoreSprites.Instance;
			Assert.Equal(1, PlayerPrefs.GetInt(MadHeadStoreSprites.IS_FEMALE));
			Assert.Same(sprites.KoreaJerseyFemale, sprites.currentJersey);

			Play();
			Assert.Same(Object.FindObjectOfType<MadHeadManager>().femaleChar, Player);
			Assert.Same(sprites.KoreaPlayerFemale.head, Player.head.GetComponent<SpriteRenderer>().sprite);
			Assert.Same(sprites.KoreaJerseyFemale.body, Player.torso.GetComponent<SpriteRenderer>().sprite);
		}

		[Fact]
		public void LettersSpellGoal()
		{
			Load();
			Play();
			foreach (char letter in "GOAL")
			{
				GameObject pickup = new GameObject("Letter");
				// Each letter pickup needs a trigger collider and a child Text carrying its
				// letter.
				pickup.AddComponent<BoxCollider2D>().isTrigger = true;
				GameObject label = new GameObject("Label");
				label.AddComponent<Text>().text = letter.ToString();
				label.transform.SetParent(pickup.transform);
				Touch(pickup);
				Assert.False(pickup.activeSelf);
			}
			// After all four letters, "Collect" is empty again and GOAL_FOUND is set to 1.
			Assert.Equal(string.Empty, PlayerPrefs.GetString("Collect"));
			Assert.Equal(1, PlayerPrefs.GetInt("GOAL_FOUND"));
		}

		[Fact]
		public void BackReloadsTheScene()
		{
			Load();
			Assert.True(Host.Click("MadHeadBack"));
			Assert.True(Navigation.isInLoading);
		}

		[Theory]
		[InlineData(MadHeadLayerManager.Ground, true)]
		[InlineData(MadHeadLayerManager.Ground2, false)]
		public void BallsHitTheGroundLayerButNotGround2(int layer, bool ends)
		{
			Load();
			Play();
			GameObject floor = new GameObject("ground");
			floor.AddComponent<BoxCollider2D>();
			// The layer alone decides the outcome: the Ground layer ends the run, and the Ground2
			// layer lets the ball pass.
			floor.layer = layer;
			floor.transform.position = new Vector3(3f, 0f, 0f);
			Touch(floor);
			Assert.Equal(ends, !Player.isAlive);
		}
	}
}
