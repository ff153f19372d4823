/*
 * Drives the Qubely scene through the frame loop to check hops, scoring, row sets, pickups,
 * failures, levels, the camera and the tutorial. Load saves the game mode, calls
 * Stats.IsToShowTutorial unless a tutorial run is wanted, loads the scene and swaps the endless
 * set prefabs for nine copies of one set, so each test picks which kind of row appears. Play
 * builds on Load, clicks Play and moves the player to a chosen x. Tap presses and releases at
 * screen centre, then runs frames so the hop can land, and Row and RunUntil read the result back.
 */
using System.Linq;
using Example;
using Qubely;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The Qubely game through its scene builder: a run starts from the Play button and taps hop the
	/// player up the rows the platform manager lays.
	/// </summary>
	public class QubelyTests : GameTest
	{
		static QubelyPlayer Player => QubelyPlayer.Instance;
		static Vector3 Position => Player.playerTransform.position;
		static QubelyPlatformManager Manager => QubelyPlatformManager.Instance;

		/// <summary>
		/// Loads the scene with every endless set made of the given one (by default plain rows).
		/// </summary>
		static void Load(int set = 0, bool tutorial = false)
		{
			GameModeManager.SaveGameMode(GameMode.QUBELY);
			if (!tutorial)
			{
				Stats.IsToShowTutorial();
			}
			Host.Load(Scenes.Qubely);
			// The array is replaced before Engine.Run, so no frame has run yet when the sets are
			// swapped; set indexes an entry of the scene's own array.
			Manager.platformSetPrefabs = Enumerable.Repeat(Manager.platformSetPrefabs[set], 9).ToArray();
			Engine.Run(0.5f);
		}

		static void Play(int set = 0, float x = QubelyScene.W / 2f, bool tutorial = false)
		{
			Load(set, tutorial);
			GameFlowTests.Click("Play");
			// Only x changes; y and z are kept. The default is the middle of QubelyScene.W.
			Player.playerTransform.position = new Vector3(x, Position.y, Position.z);
		}

		static void Tap(float seconds = 0.4f)
		{
			Vector2 centre = new Vector2(540f, 960f);
			// The pointer is held for exactly one tick before release.
			Engine.SetPointer(true, centre);
			Engine.Tick();
			Engine.SetPointer(false, centre);
			Engine.Run(seconds);
		}

		/// <summary>
		/// The active row at world row n (the initial platform is row 0).
		/// </summary>
		static QubelyPlatform Row(int n)
		{
			// Rows sit 1.5 apart on z, so Row(2) matches z 3.0 within 0.1. First throws if no
			// active row is at that z.
			return Object.FindObjectsOfType<QubelyPlatform>().First(p => Mathf.Abs(p.transform.position.z - 1.5f * n) < 0.1f);
		}

		static void RunUntil(System.Func<bool> done, float seconds)
		{
			// Ticks are counted at 60 a second: a 3-second budget allows at most 180 ticks. done
			// is checked before each tick, so the loop stops as soon as it holds.
			for (int i = 0; i < seconds * 60f && !done(); i++)
			{
				Engine.Tick();
			}
		}

		[Fact]
		public void PlayDressesThePlayerInTheSelectedCharacter()
		{
			Load();
			PurchaseManager.SelectItem(Characters.Items(GameMode.QUBELY)[5]);
			GameFlowTests.Click("Play");

			Assert.Equal("qubely_char5_mesh", Player.meshObject.name);
			Assert.Same(Player.meshHolderTransform, Player.meshObject.transform.parent);
			Assert.Same(Player.meshObject, Player.trailRenderer.gameObject);
			Assert.Equal(new Color(1f, 0.8f, 0f), Player.destroyEffect.startColor);
		}

		[Fact]
		public void ATapHopsOneRowAndScores()
		{
			Play();
			int side = Player.moveSide;
			Tap();

			Assert.Equal(1, ScoreManager.Score);
			// One hop lands on row 1: z is 1 × 1.5, and y is 2.
			Assert.Equal(new Vector2(2f, 1.5f), new Vector2(Position.y, Position.z));
			Assert.Same(Row(1).transform, QubelyCameraService.Instance.target);
			Assert.Equal(-side, Player.moveSide);
			Assert.Same(Manager.touchedMaterial, Row(1).cellMeshes[3].sharedMaterial);
		}

		[Fact]
		public void SetsAreChainedAndRecycled()
		{
			Play();
			QubelyPlatformSet first = Row(1).platformSet;
			// The set holding row 4 starts at z 6, which is 4 × 1.5.
			Assert.Equal(new Vector3(0f, 6f, 6f), Row(4).platformSet.transform.position);
			for (int i = 0; i < 6; i++)
			{
				Tap(0.35f);
			}
			Engine.Run(1f);

			Assert.Equal(3, Manager.currentNoOfPlatformSets);
			// After six hops the first set is reused further on, at y and z 15, and stays active.
			Assert.Equal(new Vector3(0f, 15f, 15f), first.transform.position);
			Assert.True(first.gameObject.activeSelf);
		}

		[Fact]
		public void ARubyIsCollectedAndPaidAtTheEnd()
		{
			Play();
			GameObject ruby = Row(1).rubies[3];
			ruby.SetActive(true);
			Tap();

			Assert.False(ruby.activeSelf);
			Assert.Equal(1, CurrencyManager.Ruby);
			Assert.Equal(ruby.transform.position, QubelyRubyParticleManager.Instance.GetComponentInChildren<QubelyRubyParticle>().transform.position);
			RunUntil(() => !GlobalData.isInGamePlay, 3f);
			Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
		}

		[Fact]
		public void ABoostCellJumpsTwoMoreRowsHigh()
		{
			Play(4, -1f);
			// A short tap so the loop below can record the highest y during the boost.
			Tap(0.1f);
			float top = 0f;
			for (int i = 0; i < 30; i++)
			{
				Engine.Tick();
				top = Mathf.Max(top, Position.y);
			}

			Assert.True(Row(1).cells[2].GetComponent<QubelyBoostPlayer>().isBoosting);
			// z 4.5 is row 3, two rows past the boost cell on row 1; each row counts, giving a
			// score of 3.
			Assert.Equal(new Vector2(5f, 4.5f), new Vector2(Position.y, Position.z));
			Assert.True(top > 5.2f);
			Assert.Equal(3, ScoreManager.Score);
		}

		[Fact]
		public void ADirectionCellTurnsThePlayerOnceMore()
		{
			Play(3, -1f);
			int side = Player.moveSide;
			Tap();

			Assert.True(Row(1).cells[2].GetComponent<QubelyPlayerDirectionChanger>().isDirectionChange);
			Assert.Equal(side, Player.moveSide);
		}

		[Theory]
		[InlineData(0, 1f, 1, 1)]
		[InlineData(1, -1f, 2, 1)]
		[InlineData(5, -5.2f, 2, 2)]
		[InlineData(6, -1f, 2, 2)]
		public void EdgesGapsSpikesAndBombsEndTheRunOnce(int set, float x, int taps, int score)
		{
			Play(set, x);
			// Forcing moveSide to 1 fixes each case's direction, so x decides what the player runs
			// into.
			Player.moveSide = 1;
			for (int i = 0; i < taps; i++)
			{
				Tap(0.35f);
			}
			RunUntil(() => !GlobalData.isInGamePlay, 3f);
			float y = Position.y;
			Engine.Run(0.2f);

			// For sets below 5 the player keeps falling and its mesh stays visible; for sets 5 and
			// 6 neither holds.
			Assert.Equal(set < 5, Position.y < y);
			Assert.Equal(set < 5, Player.meshObject.activeSelf);
			Assert.Equal(1, Stats.GetGamePlayed());
			Assert.Equal(score, PlayerPrefs.GetInt(CONSTANT.KEY_HS_QUBELY));
			Assert.Equal(set == 6, Player.bombExplode.activeSelf);
		}

		[Fact]
		public void TheLevelEndsOnItsCompletePlatform()
		{
			Load();
			GameFlowTests.Click("LevelSelect");
			GameFlowTests.Click("Easy1");
			Text score = InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>().score;
			Assert.Equal("4", score.text);
			Assert.False(Object.FindObjectOfType<QubelyScoreDisable>().scoreParent.GetChild(2).gameObject.activeSelf);
			Tap(0.35f);
			Assert.Equal("3", score.text);
			for (int i = 0; i < 3; i++)
			{
				Tap(0.35f);
			}

			Assert.Equal("0", score.text);
			RunUntil(() => InternalViewManager.Instance.levelView.isLevelFinishViewOpen, 7f);
			Assert.True(LevelManager.IsLevelUnlocked(new LevelInfo { levelNumber = 2, levelType = LevelType.Easy }));
		}

		[Fact]
		public void TheCameraWidensInPlayAndFollowsTheRows()
		{
			Load();
			Camera camera = QubelyCameraService.Instance.mainCamera;
			// The third argument is decimal places: 8.5 is checked to one place.
			Assert.Equal(8.5f, camera.orthographicSize, 1);
			GameFlowTests.Click("Play");
			Tap(1f);

			Assert.Equal(11f, camera.orthographicSize, 0);
			Assert.Equal(0f, QubelyCameraService.Instance._transform.position.x);
			Assert.True(QubelyCameraService.Instance._transform.position.z > 1f);
		}

		[Fact]
		public void TheTutorialWaitsAtEachMarkForATap()
		{
			Play(tutorial: true);
			Tap(1.5f);
			float x = Position.x;
			Engine.Run(1f);

			Assert.True(GlobalData.isInTutorial && GlobalData.isInGamePlay);
			Assert.InRange(Mathf.Abs(x), 2.4f, 2.7f);
			// An unchanged x after a further second shows the player is held at the mark.
			Assert.Equal(x, Position.x);
		}

		[Theory]
		[InlineData(5, 7, 7)]
		[InlineData(20, 6, 9)]
		[InlineData(40, 7, 10)]
		public void TheSlideSpeedsUpWithTheScore(int score, int low, int high)
		{
			// The score is set directly, without a run, and the speed from SetMoveSpeedDifficulty
			// must fall in the case's range.
			ScoreManager.SetScore(score);
			Assert.InRange(QubelyDifficulty.SetMoveSpeedDifficulty(), low, high);
		}
	}
}
