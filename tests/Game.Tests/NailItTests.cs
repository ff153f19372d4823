using System.Collections.Generic;
using Example;
using Nail_It;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The Nail It game through the scene builder and the frame loop: a run starts from the in-game
	/// Play button, a tap swings the hammer (its clip brings the head down and calls CheckHit), and
	/// items are put under the hammer where the board would bring them.
	/// </summary>
	public class NailItTests : GameTest
	{
		static NailItPinManager Pins => NailItPinManager.Instance;
		static NailItHammer Hammer => NailItHammer.Instance;

		static void Load(bool tutorial = false)
		{
			Host.Load(Scenes.NailIt);
			Engine.Run(0.5f);
			if (!tutorial)
			{
				Stats.IsToShowTutorial();
			}
		}

		static void Play(string button = "Play")
		{
			Assert.True(Host.Click(button), "no button " + button);
			Engine.Run(1f);
		}

		static void PlayLevel(int number)
		{
			LevelManager.LevelPlay(new LevelInfo { levelType = LevelType.Easy, levelNumber = number });
			Engine.Run(1.5f);
		}

		/// <summary>
		/// Brings a pooled item of the list, whole, to x on the board's line (the hammer's by default).
		/// </summary>
		static GameObject Put(List<GameObject> list, float x = NailItScene.HammerX)
		{
			GameObject item = list.Find(o => !o.activeSelf);
			item.transform.localPosition = new Vector3(x, 0f, 0f);
			item.GetComponent<Collider>().enabled = true;
			item.SetActive(true);
			return item;
		}

		static void Tap()
		{
			Engine.SetPointer(true, new Vector2(540f, 960f));
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(540f, 960f));
			Engine.Run(0.2f);
		}

		[Fact]
		public void PlayStartsARunWithTheSelectedHammer()
		{
			Load();
			PlayerPrefs.SetInt(PurchaseManager.KEY_SELECTED_ITEM_INDEX(GameMode.NAIL_IT), 2);
			Load();
			Play();
			Assert.True(NailItManager.Instance.hasStarted && Pins.canProduce && Pins.isToMove);
			Assert.Equal(2, PlayerPrefs.GetInt("CURRENT_HAMMER"));
			Transform models = Hammer.transform.GetChild(0);
			Assert.True(models.GetChild(2).gameObject.activeSelf && !models.GetChild(0).gameObject.activeSelf);
			Assert.True(Hammer.shadow.transform.GetChild(2).gameObject.activeSelf);
			Assert.Contains(Pins.pinList, p => p.activeSelf && p.transform.localPosition.x > Pins.spawnX);
		}

		[Fact]
		public void ATapSwingsTheHammerAndAStruckPinScores()
		{
			Load();
			Play();
			GameObject pin = Put(Pins.pinList);
			Tap();
			Assert.Contains("isToHit", Hammer.hammerAnimator.Triggers);
			Assert.Equal(1, ScoreManager.Score);
			Assert.False(pin.GetComponent<Collider>().enabled);
			Assert.Equal("1", InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>().score.text);
		}

		/// <summary>
		/// Easy 2 and 3 carry bottles and bulbs: the board brings them, and a strike breaks one for
		/// a point.
		/// </summary>
		[Theory]
		[InlineData(2)]
		[InlineData(3)]
		public void GlassLevelsBreakBottlesAndBulbs(int level)
		{
			Load();
			PlayLevel(level);
			List<GameObject> glass = level == 2 ? Pins.bottleList : Pins.bulbList;
			Assert.Contains(glass, g => g.activeSelf);
			Assert.DoesNotContain(Pins.pinList, p => p.activeSelf);
			GameObject item = Put(glass);
			Tap();
			Assert.Equal(1, ScoreManager.Score);
			Assert.True(item.transform.GetChild(1).gameObject.activeSelf && !item.transform.GetChild(0).gameObject.activeSelf);
		}

		/// <summary>
		/// Easy 5 plays VANISH: a struck pin scores, an unstruck pin goes out of sight on its way,
		/// and a failure shows every pin again.
		/// </summary>
		[Fact]
		public void VanishPinsHideUntilAFailure()
		{
			Load();
			PlayLevel(5);
			Put(Pins.pinList);
			Tap();
			Assert.Equal(1, ScoreManager.Score);
			GameObject pin = Put(Pins.pinList, 0f);
			Engine.Run(0.1f);
			Assert.False(pin.GetComponent<MeshRenderer>().enabled);
			Tap();
			Assert.True(pin.GetComponent<MeshRenderer>().enabled);
		}

		[Fact]
		public void AStarGivesARuby()
		{
			Load();
			Play();
			GameObject star = Put(Pins.starList);
			Tap();
			Assert.Equal(1, CurrencyManager.Ruby);
			Assert.False(star.transform.GetChild(0).gameObject.activeSelf);
			Assert.Equal(0, ScoreManager.Score);
		}

		[Fact]
		public void APowerUpSlowsTimeForAWhile()
		{
			Load();
			Play();
			Put(Pins.pwList);
			Tap();
			Assert.Equal(0.7f, Time.timeScale);
			Engine.Run(4.5f);
			Assert.True(Time.timeScale >= 1f);
			Assert.False(GlobalData.isInGameOver);
		}

		/// <summary>
		/// Spikes, a swing that hits nothing and a pin reaching the end each end the run a second
		/// later; the flow saves the score and pays the run's rubies.
		/// </summary>
		[Theory]
		[InlineData("spikes")]
		[InlineData("miss")]
		[InlineData("end")]
		public void AFailureEndsTheRunAndTheFlowSavesTheScoreAndPaysTheRubies(string failure)
		{
			Load();
			Play();
			Put(Pins.pinList);
			Tap();
			Put(Pins.starList);
			Tap();
			if (failure == "spikes")
			{
				Put(Pins.spikesList);
				Tap();
			}
			else if (failure == "miss")
			{
				Tap();
			}
			else
			{
				Put(Pins.pinList, 5.5f);
				Engine.Run(0.1f);
			}
			Assert.False(Pins.isToMove || Pins.canProduce || GlobalData.isInGameOver);
			Engine.Run(1f);
			Assert.True(GlobalData.isInGameOver);
			Assert.Equal(1, PlayerPrefs.GetInt(CONSTANT.KEY_HS_NAIT_IT));
			Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
			Assert.Equal(1, NailItManager.GamePassed);
		}

		/// <summary>
		/// Past a high score of 10 a strike starts the hammer's drift; a failure pauses it where the
		/// hammer broke.
		/// </summary>
		[Fact]
		public void AFailureStopsTheHammersDrift()
		{
			Load();
			PlayerPrefs.SetInt(CONSTANT.KEY_HS_NAIT_IT, 11);
			Play();
			Put(Pins.pinList);
			Tap();
			Engine.Run(0.5f);
			Transform holder = Hammer.transform.parent;
			Assert.True(holder.localPosition.x > NailItScene.HammerX);
			Tap();
			float x = holder.localPosition.x;
			Engine.Run(0.7f);
			Assert.Equal(x, holder.localPosition.x);
		}

		[Fact]
		public void ALifeSavesOneFailure()
		{
			Load();
			Play();
			Put(Pins.lifeList);
			Tap();
			Assert.True(Pins.lifeFound && Hammer.lifeUI.activeSelf);
			Tap();
			Engine.Run(2.8f);
			Assert.False(GlobalData.isInGameOver || Pins.lifeFound);
			Assert.True(Pins.canProduce && Pins.isToMove);
			Assert.Equal(220, Pins.scoreToGetLife);
			Tap();
			Engine.Run(1f);
			Assert.True(GlobalData.isInGameOver);
		}

		/// <summary>
		/// Easy 1 (DEFAULT mode, 3 pins): the HUD counts down, the third pin completes the level, a
		/// miss during the celebration fails nothing, and two seconds later the level is won.
		/// </summary>
		[Fact]
		public void ALevelIsWonAtItsTarget()
		{
			Load();
			Assert.True(Host.Click("LevelSelect"));
			Engine.Run(1f);
			Play("Easy1");
			UnityEngine.UI.Text hud = InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>().score;
			Assert.Equal("3", hud.text);
			for (int i = 0; i < 3; i++)
			{
				Put(Pins.pinList);
				Tap();
			}
			Assert.Equal("0", hud.text);
			Assert.True(Pins.levelComplete && Hammer.celebrationParticleObj.activeSelf);
			Tap();
			Engine.Run(2f);
			Assert.True(LevelManager.IsLevelComplete && GlobalData.isToShowLevelFinishView);
			Assert.True(LevelManager.IsLevelUnlocked(new LevelInfo { levelNumber = 2, levelType = LevelType.Easy }));
		}

		[Fact]
		public void InColorModeOnlyTheColourPinScores()
		{
			Load();
			PlayLevel(4);
			Assert.Equal(FinalGameMode.COLOR, NailItGameModeManager.GetFinalMode());
			GameObject pin = Put(Pins.pinList);
			pin.name = Pins.colorPin.ToString();
			Tap();
			Assert.Equal(1, ScoreManager.Score);
			Put(Pins.pinList).name = ((COLOR_MODE_PIN)(((int)Pins.colorPin + 1) % 4)).ToString();
			Tap();
			Engine.Run(1f);
			Assert.Equal(1, ScoreManager.Score);
			Assert.False(LevelManager.IsInLevel || LevelManager.IsLevelComplete);
		}

		/// <summary>
		/// Easy 6 plays SHUFFLE: striking the front row's pins sends it to the back and brings the
		/// next row forward, with the end border on the side its pins travel to.
		/// </summary>
		[Fact]
		public void StrikingARowsPinsSwitchesToTheNextRow()
		{
			Load();
			PlayLevel(6);
			List<NailItHorizontalItemList> rows = NailItPlatformManager.Instance.platforms;
			NailItHorizontalItemList front = rows[0];
			Assert.True(front.isPrime);
			Transform pin = front.GetComponentInChildren<NailItSinglePlatform>().pin.transform;
			Assert.True(pin.gameObject.activeSelf);
			front.transform.position += new Vector3(NailItScene.HammerX - pin.position.x, 0f, 0f);
			Tap();
			Engine.Run(0.3f);
			Assert.Equal(1, ScoreManager.Score);
			Assert.NotSame(front, rows[0]);
			Assert.True(rows[0].isPrime && !front.isPrime && !pin.gameObject.activeSelf);
			Assert.Equal(rows[0].relSpeed == -1 ? -3.5f : 5.5f, Pins.end.transform.localPosition.x);
		}

		[Fact]
		public void TheTutorialStopsAPinUnderTheHammerAndWaitsForATap()
		{
			Load(tutorial: true);
			Play();
			Assert.True(GlobalData.isInTutorial);
			Tap();
			Assert.DoesNotContain("isToHit", Hammer.hammerAnimator.Triggers);
			Put(Pins.pinList, NailItScene.HammerX - 1f);
			Engine.Run(0.5f);
			Assert.Equal(0f, Pins.moveSpeed);
			Assert.True(InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.activeSelf);
			Tap();
			Assert.Equal(1, ScoreManager.Score);
			Assert.Equal(NailItPinManager.CURRENT_MOVE_SPEED, Pins.moveSpeed);
		}

		/// <summary>
		/// The bonus round plays TIME mode: pins passing the end fail nothing, a point adds a second,
		/// and the run ends when the time is up.
		/// </summary>
		[Fact]
		public void TheBonusRoundIsATimedRound()
		{
			Load();
			Assert.True(Host.Click("NailItBonusRound"));
			Play();
			Assert.Equal(FinalGameMode.TIME, NailItGameModeManager.GetFinalMode());
			// the board fills up and a pin is free for every spawn
			Pins.timeRemain = 9f;
			for (int i = 0; i < 480; i++)
			{
				Engine.Tick();
				Assert.Contains(Pins.pinList, p => !p.activeSelf);
			}
			Put(Pins.pinList, 5.5f);
			Pins.timeRemain = 0.5f;
			Put(Pins.pinList);
			Tap();
			Assert.True(Pins.timeRemain > 1f);
			Assert.False(GlobalData.isInGameOver);
			Engine.Run(1.5f);
			Assert.True(GlobalData.isInGameOver);
			Assert.False(NailItManager.IsInBonusRound);
		}

		[Fact]
		public void RevivalPauseAndBackButtons()
		{
			Load();
			Assert.False(NailItManager.Instance.hasStarted || Pins.canProduce);
			Assert.True(Host.Click("NailItRevival"));
			Assert.True(NailItManager.Instance.hasStarted && Pins.canProduce && Pins.isToMove);
			Play();
			Assert.True(Host.Click("NailItPause"));
			Assert.True(GlobalData.isInPause);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Host.Click("NailItBack"));
			Assert.True(Navigation.isInLoading);
		}
	}
}
