/*
 * Drives the Degree360 scene as a player would: Load builds it through Host.Load and lets half a
 * second run, and Play clicks a button and ticks until GlobalData.isInGamePlay turns true. Freeze
 * and Touch then place the ball by hand, and Shown reads which spike sprites are currently raised.
 * Every test reads shared singletons such as ThreeSixtyBall.instance and
 * ThreeSixtySpikeManager.Instance, so a test that reloads the scene must read them again
 * afterwards.
 */
using System.Linq;
using Example;
using ThreeSixty;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The Degree360 game through the scene builder and the frame loop: a run starts from the
	/// in-game Play button, the ball falls and bounces off the wall, holding a screen side turns
	/// the circle, and the ball meets spikes, the shield and the ruby through the physics step.
	/// </summary>
	public class Degree360Tests : GameTest
	{
		static ThreeSixtyBall Ball => ThreeSixtyBall.instance;
		static ThreeSixtySpikeManager Spikes => ThreeSixtySpikeManager.Instance;
		/// <summary>
		/// A sprite counts as a laid-out spike only while its y scale is above 1; the sweep and
		/// region tests depend on this threshold.
		/// </summary>
		static GameObject[] Shown => Spikes.spikeCellSprite.Where(s => s.transform.localScale.y > 1f).ToArray();

		static void Load(bool tutorial = false)
		{
			Host.Load(Scenes.Degree360);
			Engine.Run(0.5f);
			// Only the non-tutorial path makes this call; the tutorial case of
			// ASpikeEndsTheTutorialOrFailsTheLevel expects GlobalData.isInTutorial to be true
			// after Play.
			if (!tutorial)
			{
				Stats.IsToShowTutorial();
			}
		}

		/// <summary>
		/// Clicks a button and runs frames until play has started.
		/// </summary>
		static void Play(string button = "Play")
		{
			Assert.True(Host.Click(button), "no button " + button);
			// The 300-tick cap bounds the wait, so a run that never starts fails at the next
			// assert instead of looping forever.
			for (int i = 0; i < 300 && !GlobalData.isInGamePlay; i++)
			{
				Engine.Tick();
			}
			Assert.True(GlobalData.isInGamePlay);
		}

		/// <summary>
		/// Stops the ball away from the wall and the ruby's spots, for tests that wait.
		/// </summary>
		static void Freeze()
		{
			// A kinematic body is no longer moved by physics, so later Engine.Run waits leave the
			// ball where it is put.
			Ball.GetComponent<Rigidbody2D>().isKinematic = true;
			Ball.transform.position = new Vector3(0f, 2f, 0f);
		}

		/// <summary>
		/// Puts the ball still at a point and runs the frames of one physics step.
		/// </summary>
		static void Touch(Vector3 at)
		{
			// Clearing the velocity keeps any leftover fall speed from carrying the ball off the
			// point before the two ticks run the physics step.
			Ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			Ball.transform.position = at;
			Engine.Tick();
			Engine.Tick();
		}

		/// <summary>
		/// Scaling the spike cell's parent position by 0.95 pulls the point 5% toward the origin,
		/// just inside the ring; a parent at (0, -4) gives (0, -3.8).
		/// </summary>
		static void TouchASpike() => Touch(Shown[0].transform.parent.position * 0.95f);

		[Fact]
		public void PlayDropsTheBallAndEachWallHitScoresAndLaysOutSpikes()
		{
			Load();
			Play();
			Assert.False(Ball.GetComponent<Rigidbody2D>().isKinematic);
			Engine.Run(1.4f);

			Assert.Equal(1, ScoreManager.Score);
			Assert.True(Ball.GetComponent<Rigidbody2D>().velocity.y > 0f);
			// Either 4 or 6 matches the region rule checked at the end of this class: two regions
			// of two spikes, or one region lengthened by two.
			Assert.Contains(Shown.Length, new[] { 4, 6 });
		}

		[Theory]
		[InlineData(100f, 120f)]
		[InlineData(980f, 240f)]
		public void HoldingAScreenSideTurnsTheCircle(float x, float angle)
		{
			Load();
			Play();
			// An x of 100 holds the left side and 980 the right; after half a second the angle is
			// about 120 on the left and 240 on the right, which is -120 modulo 360.
			Engine.SetPointer(true, new Vector2(x, 960f));
			Engine.Run(0.5f);
			Assert.InRange(ThreeSixtyReferences.instance.circle.transform.eulerAngles.z, angle - 5f, angle + 5f);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ASpikeBurstsTheBallUnlessTheShieldTakesIt(bool shielded)
		{
			Load();
			Play();
			// The first wall hit has to happen before TouchASpike, because Shown[0] needs at least
			// one raised spike.
			Engine.Run(1.4f);
			if (shielded)
			{
				Ball.OnShieldMode();
				Engine.Run(0.6f);
			}
			TouchASpike();

			Assert.Equal(shielded, Ball.gameObject.activeSelf);
			Assert.Equal(!shielded, GlobalData.isInGameOver);
			// Only the unshielded run ends, so only that run saves the score of 1 from the first
			// wall hit as the high score.
			Assert.Equal(shielded ? 0 : 1, PlayerPrefs.GetInt(CONSTANT.KEY_HS_DEGREE360));
			Assert.Equal(shielded, Object.FindObjectsOfType<ParticleSystem>().Any(p => p.name == "ShieldExplosion(Clone)"));
			Assert.False(Ball.isShieldReady);
			Engine.Run(0.6f);
			Assert.False(Ball.isInShieldMode);
		}

		[Fact]
		public void TheRunEndsWithTheSpikeSweepAndTheFlowReloadsTheScene()
		{
			Load();
			Play();
			Engine.Run(1.4f);
			ThreeSixtySpikeManager round = Spikes;
			TouchASpike();
			Engine.Run(0.5f);
			// Half a second after the burst every cell is raised; 0.6 s later the first cell is
			// down while the last is still up, so the sweep moves in cell order.
			Assert.Equal(Spikes.spikeCell.Length, Shown.Length);
			Engine.Run(0.6f);
			Assert.Equal(0f, Spikes.spikeCellSprite[0].transform.localScale.y);
			Assert.True(Spikes.spikeCellSprite[Spikes.spikeCell.Length - 1].transform.localScale.y > 0.5f);
			Engine.Run(2f);
			// A different manager instance shows that the scene was built again.
			Assert.NotSame(round, Spikes);
			Assert.True(Host.Click("Play"));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void PastItsScoreAWallHitBringsAShieldTheBallCanTake(bool take)
		{
			Load();
			Play();
			ScoreManager.SetScore(30);
			Engine.Run(1.4f);
			GameObject shield = Spikes.shield;
			Assert.Same(ThreeSixtyReferences.instance.circle.transform, shield.transform.parent);
			if (take)
			{
				Touch(shield.transform.position * 0.85f);
				Assert.True(Ball.isInShieldMode && Ball.shield.activeSelf);
				Engine.Run(0.6f);
				Assert.True(Ball.isShieldReady);
			}
			else
			{
				Freeze();
				Engine.Run(5f);
			}
			// The check uses UnityEngine.Object's bool conversion, which is false once the shield
			// has been destroyed.
			Assert.False(shield);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void PastItsScoreAWallHitShowsTheRubyToCollect(bool collect)
		{
			Load();
			Play();
			ScoreManager.SetScore(10);
			Engine.Run(1.4f);
			ThreeSixtyRuby ruby = ThreeSixtyRubyManager.Instance.ruby;
			Assert.True(ruby.gameObject.activeSelf);
			if (collect)
			{
				Touch(ruby.transform.position);
				Assert.Equal(1, CurrencyManager.Ruby);
				Engine.Run(0.6f);
			}
			else
			{
				Freeze();
				Engine.Run(7.9f);
			}
			Assert.False(ruby.gameObject.activeSelf);
			Assert.True(ruby.boxCollider2D.enabled);
			Assert.Equal(Vector3.zero, ruby.spriteRenderer.transform.localScale);
			if (collect)
			{
				TouchASpike();
				// The collected ruby is still in the balance after the spike ends the run.
				Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
			}
		}

		[Fact]
		public void PlayPicksAThemeEveryTenSeconds()
		{
			Load();
			PlayerPrefs.SetInt(PurchaseManager.KEY_SELECTED_ITEM_INDEX(), 2);
			Play();
			Freeze();
			ThreeSixtyTheme theme = ThreeSixtyTheme.instance;
			// With saved index 2, theme 2 is left out of the valid themes.
			Assert.Equal(new[] { 0, 1, 3 }, theme.validThemes);
			Engine.Run(0.6f);
			Theme current = theme.themes[ThreeSixtyTheme.currentTheme];
			// The tweens end on the theme's colours (compared to three decimals).
			Assert.Equal(current.spikeColor.ToString(), Spikes.spikeCell[0].GetComponent<ThreeSixtySpike>().spikeSpriteRenderer.color.ToString());
			Assert.Equal(current.circleColor.ToString(), ThreeSixtyReferences.instance.circle.GetComponent<SpriteRenderer>().color.ToString());
			int changes = 0;
			// Subscribing after the first 0.6 s means only later theme changes are counted.
			ThreeSixtyTheme.OnThemeChange += () => changes++;
			Engine.Run(10f);
			Assert.Equal(1, changes);
		}

		[Fact]
		public void PlayShowsTheTouchHintsForThreeSeconds()
		{
			Load();
			Play();
			Freeze();
			ThreeSixtyTutorial hints = Object.FindObjectOfType<ThreeSixtyTutorial>();
			Engine.Run(1f);
			Assert.True(hints.leftSprite.activeSelf && hints.rightSprite.activeSelf);
			Assert.Equal(1f, hints.tapHere1.GetComponent<MeshRenderer>().material.color.a, 3);
			Engine.Run(3.1f);
			Assert.False(hints.leftSprite.activeSelf || hints.rightSprite.activeSelf);
			Assert.Equal(0f, hints.tapHere1.GetComponent<MeshRenderer>().material.color.a, 3);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ASpikeEndsTheTutorialOrFailsTheLevel(bool tutorial)
		{
			Load(tutorial);
			if (!tutorial)
			{
				Assert.True(Host.Click("LevelSelect"));
				Engine.Run(1f);
			}
			Play(tutorial ? "Play" : "Easy1");
			Assert.Equal(tutorial, GlobalData.isInTutorial);
			Engine.Run(1.4f);
			TouchASpike();

			Assert.False(GlobalData.isInGamePlay || GlobalData.isInTutorial || LevelManager.IsInLevel || LevelManager.IsLevelComplete);
			Assert.Equal(!tutorial, GlobalData.isToShowLevelFinishView);
			Assert.Equal(0, PlayerPrefs.GetInt(CONSTANT.KEY_HS_DEGREE360));
		}

		/// <summary>
		/// The cells are sorted into ring order with their sprites, so each region is one unbroken
		/// run of spikes; below EASE_LIMIT one region fewer is laid out, and a surprise may lengthen one.
		/// </summary>
		[Theory]
		[InlineData(3, 2)]
		[InlineData(10, 3)]
		public void SpikesComeInRegionsRoundTheRing(int score, int regions)
		{
			Load();
			Play();
			Freeze();
			for (int i = 0; i < Spikes.spikeCell.Length; i++)
			{
				Assert.Same(Spikes.spikeCell[i].transform, Spikes.spikeCellSprite[i].transform.parent);
			}
			ScoreManager.SetScore(score);
			Spikes.HitWithWall();
			Engine.Run(0.6f);

			int n = Spikes.spikeCell.Length;
			bool[] shown = Spikes.spikeCellSprite.Select(s => s.transform.localScale.y > 1f).ToArray();
			// This counts the start of each region: a shown cell whose previous cell, wrapping
			// round the ring, is hidden; with n = 12, cell 0 is compared with cell 11.
			Assert.Equal(regions, Enumerable.Range(0, n).Count(i => shown[i] && !shown[(i + n - 1) % n]));
			Assert.Contains(Shown.Length, new[] { regions * 2, regions * 2 + 2 });
		}
	}
}
