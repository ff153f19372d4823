/*
 * Runs SwingDwing through the scene host. Play loads the scene, stores the chosen character index
 * and clicks Play. Tap presses and releases the screen centre over two frames. RunUntil ticks
 * frame by frame and fails the test when its condition never holds. Tests read CircleObject,
 * SwingDwingPlayer and the manager found in the scene. Several compare manager instances before
 * and after to show the scene was loaded again. The FirstTimeTutorial key steps on each load and
 * decides whether the swing starts by itself.
 */
using System.Linq;
using Example;
using SwingDwing;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The SwingDwing game through the scene builder and the frame loop: a round starts from the
	/// in-game Play button, the saw swings on the scene's hinge and taps jump it.
	/// </summary>
	public class SwingDwingTests : GameTest
	{
		static CircleObject Circle => CircleObject.Instance;
		static SwingDwingPlayer Player => SwingDwingPlayer.Instance;
		/// <summary>
		/// Looked up anew on each use, so after a reload it returns the new manager; tests keep the
		/// old one in a local to compare.
		/// </summary>
		static SwingDwingManager Manager => Object.FindObjectOfType<SwingDwingManager>();

		/// <summary>
		/// Loads the scene, selects a character and, unless the tutorial is wanted, marks it seen;
		/// Play then starts the swing 0.75 s later, and the first push brings the saw onto the player 0.65 s after that.
		/// </summary>
		static void Play(bool tutorial = false, int character = 0)
		{
			Host.Load(Scenes.SwingDwing);
			Engine.Run(0.5f);
			// The index is written after the load but before Play, for Play's character choice to
			// read.
			PlayerPrefs.SetInt(PurchaseManager.KEY_SELECTED_ITEM_INDEX(GameMode.SWING_DWING), character);
			if (!tutorial)
			{
				Stats.IsToShowTutorial();
			}
			Assert.True(Host.Click("Play"));
			Engine.Run(0.8f);
		}

		/// <summary>
		/// Runs frames until the condition holds, for at most the given seconds.
		/// </summary>
		static void RunUntil(System.Func<bool> done, float seconds)
		{
			// t steps by one frame time, so the limit is in game seconds; the final assertion
			// fails the test when time runs out first.
			for (float t = 0f; t < seconds && !done(); t += Engine.FrameTime)
			{
				Engine.Tick();
			}
			Assert.True(done());
		}

		static void Tap()
		{
			Engine.SetPointer(true, new Vector2(540f, 960f));
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(540f, 960f));
			Engine.Tick();
		}

		[Theory]
		[InlineData(1, 2, true)]
		[InlineData(2, 3, false)]
		public void TheSceneStepsTheFirstRunTutorialFlag(int before, int after, bool plays)
		{
			// A stored 1 becomes 2 and the swing starts; a stored 2 becomes 3 and it does not.
			// inHome is false only for the stored 2.
			PlayerPrefs.SetInt("FirstTimeTutorial", before);
			Host.Load(Scenes.SwingDwing);
			Engine.Run(0.5f);
			Assert.Equal(after, PlayerPrefs.GetInt("FirstTimeTutorial"));
			Assert.Equal(plays, Circle != null && Circle.gameObject.activeSelf);
			Assert.False(GlobalData.isInTutorial);
			Assert.Equal(before != 2, SwingDwingManager.inHome);
			Assert.True(Manager.treeAnim.gameObject.activeSelf);
			Assert.False(Manager.eventFilter.activeSelf);
		}

		[Fact]
		public void PlayStartsTheSwingWithTheChosenCharacter()
		{
			Play(character: 3);
			Assert.True(GlobalData.isInGamePlay && SwingDwingManager.gameStarted);
			Assert.True(Circle.gameObject.activeSelf);
			// The swing must have turned off a z angle of 235.
			Assert.NotEqual(235f, Circle.circleBody.transform.localEulerAngles.z);
			Assert.Same(Player.characters[3], Player.character);
			Assert.True(Player.character.gameObject.activeSelf && !Player.characters[0].gameObject.activeSelf);
			Assert.True(Manager.treeAnim.transform.position.x < -10f);
			// The tint at objIndex must be on the swing's line and on the first ground sprite.
			Color tint = Object.FindObjectOfType<CanvasBG>().objColor[CanvasBG.objIndex];
			Assert.Equal(tint, Circle.line.GetComponent<SpriteRenderer>().color);
			Assert.Equal(tint, Object.FindObjectOfType<CanvasBG>().ground.GetComponentsInChildren<SpriteRenderer>()[0].color);
		}

		[Fact]
		public void JumpingTheSawScoresAndLowersTheSwingsGravity()
		{
			Play();
			float gravity = Circle.circleBody.gravityScale;
			// 0.3 s after Play the tap times the jump over the saw's first pass; at 0.2 s the
			// player must be above y -2.
			Engine.Run(0.3f);
			Tap();
			Engine.Run(0.2f);
			Assert.True(Player.transform.position.y > -2f);
			Engine.Run(0.2f);
			Assert.False(Player.isDead);
			Assert.Equal(1, ScoreManager.Score);
			Assert.True(Circle.circleBody.gravityScale < gravity);
		}

		[Fact]
		public void TheStarShowsLowOnTheSwingAndGivesARubyPaidAtGameOver()
		{
			Play();
			Rigidbody2D body = Circle.circleBody;
			Vector3 ground = Player.transform.position;
			Player.transform.position = ground + new Vector3(0f, 1.4f, 0f);
			// A static body holds the swing at the set angles: at 100 degrees the star is hidden,
			// at 180 it shows.
			body.bodyType = RigidbodyType2D.Static;
			body.transform.localEulerAngles = new Vector3(0f, 0f, 100f);
			Engine.Tick();
			Assert.False(Circle.star.activeSelf);
			body.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
			Engine.Tick();
			Assert.True(Circle.star.activeSelf);

			// Putting the player 1.5 above the saw touches the star, which gives one ruby and no
			// death.
			Player.transform.position = Circle.saw.transform.position + new Vector3(0f, 1.5f, 0f);
			Engine.Run(0.1f);
			Assert.Equal(1, CurrencyManager.Ruby);
			Assert.False(Circle.star.activeSelf || Player.isDead);
			Engine.Tick();
			Assert.False(Circle.star.activeSelf);

			Player.transform.position = ground;
			body.bodyType = RigidbodyType2D.Dynamic;
			// Back on the ground with the swing moving, the saw kills the player; 2.1 s later game
			// over pays the ruby.
			RunUntil(() => Player.isDead, 2f);
			Engine.Run(2.1f);
			Assert.True(GlobalData.isInGameOver);
			Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
		}

		[Fact]
		public void TheSawKillsThePlayerOnceAndTheFlowSavesTheScore()
		{
			Play();
			Engine.Run(0.3f);
			Tap();
			Engine.Run(0.4f);
			Assert.Equal(1, ScoreManager.Score);
			RunUntil(() => Player.isDead, 2f);
			Assert.False(Player.character.gameObject.activeSelf);
			Assert.True(Manager.deadSprite.activeSelf);
			SwingDwingManager round = Manager;
			// Passes after the death score nothing.
			Engine.Run(1f);
			Assert.Equal(1, ScoreManager.Score);
			Engine.Run(1f);
			Assert.True(GlobalData.isInGameOver && SwingDwingGlobalData.isGameOver);
			// The event is raised by hand after game over and must save the count of games passed
			// and the high score.
			SwingDwingManager.GameOverEvent();
			Assert.Equal(1, SwingDwingGlobalData.GamePassed);
			Assert.Equal(1, PlayerPrefs.GetInt(CONSTANT.KEY_HS_SWING_DWING));
			Assert.Equal(1, ScoreManager.HighScoreSwingDwing);
			Engine.Run(1f);
			Assert.NotSame(round, Manager);
		}

		[Fact]
		public void TheTutorialStopsTheSawUntilATapAndItsEndStartsPlay()
		{
			Play(tutorial: true);
			Assert.True(GlobalData.isInTutorial);
			// In the tutorial the swing pauses as a static body with the hand shown, until a tap.
			RunUntil(() => Circle.isPaused, 2f);
			Assert.Equal(RigidbodyType2D.Static, Circle.circleBody.bodyType);
			Assert.True(InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.activeSelf);

			Tap();
			Assert.False(Circle.isPaused || Circle.tutoObject.activeSelf);
			Assert.Equal(RigidbodyType2D.Dynamic, Circle.circleBody.bodyType);
			Assert.False(InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.activeSelf);
			Engine.Run(0.7f);
			Assert.Equal(1, ScoreManager.Score);

			// Untapped, the saw's pass from the left ends the tutorial; the reload plays at once.
			RunUntil(() => Player.isDead, 2f);
			Engine.Run(3f);
			Assert.Equal(2, PlayerPrefs.GetInt("FirstTimeTutorial"));
			Assert.False(GlobalData.isInTutorial);
			Assert.True(Circle.gameObject.activeSelf && !Player.isDead);
		}

		[Fact]
		public void RevivalReloadsTheSceneAndResumesWithTheLastScore()
		{
			Host.Load(Scenes.SwingDwing);
			Engine.Run(0.5f);
			SwingDwingManager home = Manager;
			ScoreManager.SetScore(4);
			ScoreManager.SaveLastScore();
			// Revival from the home scene reloads it within 1.5 s and resumes play at the saved
			// score of 4, without the tree animation.
			GameManager.RevivalGamePlay();
			Engine.Run(1.5f);
			Assert.NotSame(home, Manager);
			Assert.False(SwingDwingManager.takeRevival);
			Assert.True(SwingDwingManager.IS_IN_REVIVAL);
			Assert.False(Manager.treeAnim.gameObject.activeSelf);
			Assert.True(Circle.gameObject.activeSelf && GlobalData.isInGamePlay);
			Assert.Equal(4, ScoreManager.Score);
		}

		[Theory]
		[InlineData("SwingDwingExit")]
		[InlineData("SwingDwingRetry")]
		public void ExitAndRetryReloadTheScene(string button)
		{
			Host.Load(Scenes.SwingDwing);
			Engine.Run(0.5f);
			// The flag is set before the click: Exit clears it and Retry keeps it.
			GlobalData.isInTutorial = true;
			SwingDwingManager before = Manager;
			Assert.True(Host.Click(button));
			Assert.Equal(button == "SwingDwingRetry", GlobalData.isInTutorial);
			Engine.Run(1f);
			Assert.NotSame(before, Manager);
		}

		[Fact]
		public void TheBackgroundGoesOverOrUnderTheScene()
		{
			Host.Load(Scenes.SwingDwing);
			Engine.Run(0.1f);
			CanvasBG background = CanvasBG.Instance;
			// 100 goes through SetTop and -100 through SetDown; the canvas and every child sprite
			// must take that order.
			foreach (int order in new[] { 100, -100 })
			{
				if (order > 0)
				{
					background.SetTop();
				}
				else
				{
					background.SetDown();
				}
				Assert.Equal(order, background.GetComponent<Canvas>().sortingOrder);
				Assert.All(background.GetComponentsInChildren<SpriteRenderer>(), s => Assert.Equal(order, s.sortingOrder));
			}
		}

		[Fact]
		public void GetRotatedPosTurnsByTheAngleGiven()
		{
			GameObject origin = new GameObject("Origin");
			origin.transform.localPosition = new Vector3(1f, 2f, 0f);
			// From an origin at (1, 2), a radius of 3 and a quarter turn, only x and y are
			// checked, each to three decimals.
			Vector3 turned = SwingDwingManager.GetRotatedPos(origin, 3f, Mathf.PI / 2f);
			Assert.Equal(1f, turned.x, 3);
			Assert.Equal(4f, turned.y, 3);
		}
	}
}
