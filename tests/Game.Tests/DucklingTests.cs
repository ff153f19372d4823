using System.Linq;
using Duckling;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The Duckling game through the scene builder and the frame loop: a run starts from the in-game
	/// Play button, a drag steers the duck, and the duck is put where a barrier's part, gap or
	/// pick-up is (the orbit brings them across the duck).
	/// </summary>
	public class DucklingTests : GameTest
	{
		static DucklingPlayerMovement Player => DucklingPlayerMovement.Instance;

		static void Load(bool tutorial = false)
		{
			Host.Load(Scenes.Duckling);
			Engine.Run(0.5f);
			if (!tutorial)
			{
				Stats.IsToShowTutorial();
			}
		}

		static void Play()
		{
			Assert.True(Host.Click("Play"), "no button Play");
			Engine.Run(1f);
		}

		static DucklingObstacle[] Barriers => Player.obs.transform.parent.GetComponentsInChildren<DucklingObstacle>().Where(o => o.gameObject.activeSelf).ToArray();

		/// <summary>
		/// The next barrier to come down to the duck.
		/// </summary>
		static DucklingObstacle Next => Barriers.Where(o => o.angle < 175f).OrderBy(o => o.angle).Last();

		/// <summary>
		/// Keeps the duck on a point of a barrier (local to target) until done, for at most three
		/// frames (over a physics step).
		/// </summary>
		static void Put(Transform target, Vector3 local, System.Func<bool> done)
		{
			for (int i = 0; i < 3 && !done(); i++)
			{
				Player.transform.position = target.TransformPoint(local);
				Engine.Tick();
			}
		}

		/// <summary>
		/// Steers the duck to dx from the gap of the next barrier to come down (between its halves)
		/// as it swings down to the duck's level and past it, until done.
		/// </summary>
		static DucklingObstacle Meet(float dx, System.Func<bool> done)
		{
			DucklingObstacle barrier = Next;
			Vector3 gap = (barrier.transform.GetChild(0).localPosition + barrier.transform.GetChild(1).localPosition) / 2f;
			for (int i = 0; i < 400 && barrier.angle < 190f && !done(); i++)
			{
				Player.transform.position = new Vector3(barrier.transform.TransformPoint(gap).x + dx, DucklingScene.PlayerY, 0f);
				Engine.Tick();
			}
			return barrier;
		}

		/// <summary>
		/// Takes the duck out of the barriers' way, for tests of what happens around it.
		/// </summary>
		static void Ghost()
		{
			Player.GetComponent<Collider2D>().enabled = false;
		}

		[Fact]
		public void PlayStartsARunWithTheSelectedSkinAndPooledBarriers()
		{
			Load();
			PlayerPrefs.SetInt(PurchaseManager.KEY_SELECTED_ITEM_INDEX(GameMode.DUCKLING), 2);
			Load();
			Assert.False(Player.transform.GetChild(0).gameObject.activeSelf);
			Assert.Equal(21, Player.obs.transform.parent.childCount);
			Play();
			Assert.True(DucklingManager.Instance.hasStarted && Player.transform.GetChild(0).gameObject.activeSelf);
			Assert.Equal("duck2", Player.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite.name);
			Assert.True(Player.playerParticle.melonParticle.gameObject.activeSelf);
			Assert.NotEmpty(Barriers);
		}

		[Fact]
		public void DraggingMovesTheDuckSideways()
		{
			Load();
			Play();
			Engine.SetPointer(true, new Vector2(540f, 500f));
			Engine.Tick();
			Engine.SetPointer(true, new Vector2(660f, 500f));
			Engine.Run(0.4f);
			// 120 px is 1 world unit at orthographic size 8; the duck takes 0.88 of 1.1 of it.
			Assert.Equal(0.968f, Player.transform.localPosition.x, 2);
			Assert.Equal(DucklingScene.PlayerY + 0.6f, Player.transform.localPosition.y, 2);
			Engine.SetPointer(true, new Vector2(1080f, 500f));
			Engine.Tick();
			Assert.Equal(0.968f, Player.transform.localPosition.x, 2);
			Engine.SetPointer(false, new Vector2(1080f, 500f));
			Engine.Run(0.4f);
			Assert.Equal(DucklingScene.PlayerY, Player.transform.localPosition.y, 2);
		}

		[Fact]
		public void BarriersSwingDownTheOrbitInWaves()
		{
			Load();
			Play();
			Ghost();
			DucklingObstacle first = Barriers.OrderBy(o => o.angle).Last();
			Assert.Equal(OBS_ROT.CW, first.rot);
			float angle = first.angle;
			Vector3 position = first.transform.position;
			Engine.Run(0.5f);
			Assert.Equal(angle + 15f, first.angle, 1);
			Assert.True(first.transform.position.y < position.y);
			Assert.Equal(-9.7f - Mathf.Cos(first.angle * Mathf.Deg2Rad) * 10f * first.offsetX, first.transform.position.x, 2);
			// Below y -8 it is parked, to be taken again from the pool.
			for (int i = 0; i < 300 && first.gameObject.activeSelf; i++)
			{
				Engine.Tick();
			}
			Assert.False(first.gameObject.activeSelf);
			Assert.True(first.angle > 210f);
			Assert.Equal(new Vector3(1000f, 1000f, 0f), first.transform.localPosition);
		}

		[Fact]
		public void PassingThroughTheGapScoresAndAHitEndsTheRunInGameOver()
		{
			Load();
			Play();
			Meet(0f, () => ScoreManager.Score > 0);
			Assert.Equal(1, ScoreManager.Score);
			Meet(-2f, () => !Player.gameObject.activeSelf);
			Assert.False(Player.gameObject.activeSelf);
			Assert.False(GlobalData.isInGameOver);
			Engine.Run(1f);
			Assert.True(GlobalData.isInGameOver);
			Assert.Equal(1, ScoreManager.GetHighScore());
		}

		[Fact]
		public void ALevelCountsDownItsBarriersAndIsWonAtZero()
		{
			Load();
			LevelManager.LevelPlay(new LevelInfo { levelType = LevelType.Easy, levelNumber = 1 });
			Engine.Run(1.5f);
			Assert.Equal(5, DucklingPlayerMovement.levelScore);
			DucklingPlayerMovement.levelScore = 1;
			Meet(0f, () => ScoreManager.Score > 0);
			Assert.Equal("0", InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>().score.text);
			Assert.True(Player.celebrationParticleObj.activeSelf);
			Ghost();
			Engine.Run(2f);
			Assert.True(LevelManager.IsLevelComplete && GlobalData.isToShowLevelFinishView);
		}

		[Fact]
		public void DyingInALevelFailsIt()
		{
			Load();
			LevelManager.LevelPlay(new LevelInfo { levelType = LevelType.Easy, levelNumber = 1 });
			Engine.Run(1.5f);
			Meet(-2f, () => !Player.gameObject.activeSelf);
			Engine.Run(1.5f);
			Assert.False(LevelManager.IsInLevel || LevelManager.IsLevelComplete || GlobalData.isInGameOver);
		}

		/// <summary>
		/// Easy 4 is reversed: barriers rise from the left pivot, starting at 280 degrees.
		/// </summary>
		[Fact]
		public void AReversedLevelSwingsTheBarriersUp()
		{
			Load();
			LevelManager.LevelPlay(new LevelInfo { levelType = LevelType.Easy, levelNumber = 4 });
			Engine.Run(1.5f);
			DucklingObstacle barrier = Barriers.OrderBy(o => o.angle).First();
			Assert.True(barrier.rot == OBS_ROT.REVERSE_CW || barrier.rot == OBS_ROT.REVERSE_ACW);
			Assert.InRange(barrier.angle, 280f, 300f);
			Assert.Equal(-9.7f, Player.origin.x);
		}

		[Fact]
		public void AStarGivesARubyPaidAtGameOver()
		{
			Load();
			Play();
			DucklingObstacle barrier = Barriers.First();
			barrier.star.SetActive(true);
			Put(barrier.star.transform, Vector3.zero, () => !barrier.star.activeSelf);
			Assert.False(barrier.star.activeSelf);
			Assert.Equal(1, CurrencyManager.Ruby);
			DucklingManager.GameOverEvent();
			Engine.Run(1f);
			Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
		}

		[Fact]
		public void AShieldTakesOneHit()
		{
			Load();
			Play();
			DucklingObstacle barrier = Barriers.First();
			barrier.shield.SetActive(true);
			Put(barrier.shield.transform, Vector3.zero, () => Player.gotShield);
			Assert.True(Player.shield.activeSelf);
			barrier = Meet(-2f, () => !Player.gotShield);
			Assert.True(Player.gameObject.activeSelf);
			Assert.False(Player.shield.activeSelf);
			Assert.False(barrier.transform.GetChild(0).gameObject.activeSelf || barrier.transform.GetChild(3).gameObject.activeSelf);
		}

		[Fact]
		public void AmmoFiresBulletsThatBreakPieces()
		{
			Load();
			Play();
			DucklingObstacle barrier = Barriers.First();
			barrier.ammo.SetActive(true);
			Put(barrier.ammo.transform, Vector3.zero, () => Player.gotBullet);
			Ghost();
			// A shot every 2 s of 0.016 steps from the run's start.
			DucklingBullet bullet = null;
			for (int i = 0; i < 150 && bullet == null; i++)
			{
				Engine.Tick();
				bullet = Object.FindObjectsOfType<DucklingBullet>().SingleOrDefault(b => b.gameObject.activeSelf);
			}
			Assert.Equal(14f, bullet.GetComponent<Rigidbody2D>().velocity.y);

			Transform piece = Barriers.First().transform.GetChild(3);
			piece.gameObject.SetActive(true);
			piece.parent.GetChild(0).GetChild(0).gameObject.SetActive(false);
			// Just below the piece, flying up into it on the next physics step.
			bullet.transform.position = piece.position - new Vector3(0f, 0.2f, 0f);
			for (int i = 0; i < 3 && piece.gameObject.activeSelf; i++)
			{
				Engine.Tick();
			}
			Assert.False(piece.gameObject.activeSelf);
			Assert.True(piece.parent.GetChild(0).GetChild(0).gameObject.activeSelf);
			Assert.False(bullet);
		}

		/// <summary>
		/// A bullet wave's barriers after the first keep their pieces in the widened gap: the lane
		/// between the whole pieces is passed, a piece ends the run.
		/// </summary>
		[Fact]
		public void ABarrierTakenInABulletWaveIsABulletBarrier()
		{
			Load();
			Play();
			Player.mode = DifficultyMode.BULLET;
			Player.bulletNo = 1;
			DucklingObstacle barrier = Next;
			barrier.RandomObs(barrier.transform);
			Assert.Equal(DifficultyMode.BULLET, barrier.mode);
			Assert.Equal(2, Player.bulletNo);
			Assert.True(barrier.transform.GetChild(3).gameObject.activeSelf && barrier.transform.GetChild(4).gameObject.activeSelf);
			Meet(0f, () => ScoreManager.Score > 0);
			Assert.Equal(1, ScoreManager.Score);
			Assert.True(Player.gameObject.activeSelf && barrier.transform.GetChild(3).gameObject.activeSelf && barrier.transform.GetChild(4).gameObject.activeSelf);

			Player.mode = DifficultyMode.BULLET;
			barrier = Next;
			barrier.RandomObs(barrier.transform);
			Meet(0.6f, () => !Player.gameObject.activeSelf);
			Assert.False(Player.gameObject.activeSelf);
		}

		[Fact]
		public void APowerUpClearsTheBarriersPastTheTurn()
		{
			Load();
			Play();
			Engine.Run(0.5f);
			DucklingObstacle[] barriers = Barriers;
			DucklingObstacle low = barriers.OrderBy(o => o.angle).Last();
			DucklingObstacle high = barriers.OrderBy(o => o.angle).First();
			// Clockwise barriers are turned by -angle (over 140 from the start); an anticlockwise one
			// by its angle, under 140 until past the turn.
			high.rot = OBS_ROT.ACW;
			Engine.Tick();
			Assert.True(low.transform.localEulerAngles.z > 140f && high.transform.localEulerAngles.z < 140f);
			high.powerup.SetActive(true);
			Put(high.powerup.transform, Vector3.zero, () => !high.powerup.activeSelf);
			Assert.False(low.gameObject.activeSelf);
			Assert.True(high.gameObject.activeSelf);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void TheTapHintHidesUnlessInTheTutorial(bool tutorial)
		{
			Load(tutorial);
			if (tutorial)
			{
				Play();
				Ghost();
			}
			Engine.Run(1.5f);
			Assert.Equal(tutorial, DucklingTutorial.Instance.gameObject.activeSelf);
		}

		[Fact]
		public void DyingInTheTutorialEndsItWithoutAGameOver()
		{
			Load(true);
			Play();
			Assert.True(GlobalData.isInTutorial);
			Meet(-2f, () => !Player.gameObject.activeSelf);
			Engine.Run(1.5f);
			Assert.False(GlobalData.isInTutorial || GlobalData.isInGameOver || GlobalData.isInGamePlay);
		}
	}
}
