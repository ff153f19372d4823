using System.Linq;
using Example;
using Ringle;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RingleTests : GameTest
	{
		static RinglePlayer Ball => RinglePlayerManager.instance.playerScripts[0];
		static Transform Rig => RingleCameraFollow.instance.camComponents;

		/// <summary>
		/// Loads the scene and presses the in-game Play button (the tutorial only when asked).
		/// </summary>
		static void Play(bool tutorial = false)
		{
			if (!tutorial)
			{
				PlayerPrefs.SetInt("ringle_key_tutorial_shown", 1);
			}
			Host.Load(Scenes.Ringle);
			Engine.Run(0.1f);
			Assert.True(Host.Click("PlayButton"));
			Engine.Run(0.6f);
		}

		static RinglePiller PillerOf(RinglePlayer ball) => ball.ballPosition == BallPosition.Left ? RinglePillerManager.Instance.leftPiller
			: ball.ballPosition == BallPosition.Right ? RinglePillerManager.Instance.rightPiller : RinglePillerManager.Instance.midPiller;

		/// <summary>
		/// Taps the slice on the screen where the ball's camera shows it.
		/// </summary>
		static void Tap(RingleSlice slice)
		{
			Vector3 screen = RingleCameraFollow.instance.cam.WorldToScreenPoint(slice._transform.position);
			Engine.SetPointer(true, new Vector2(screen.x, screen.y));
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(screen.x, screen.y));
			Engine.Tick();
		}

		/// <summary>
		/// The highest lit slice below the ball in its pillar that is not out yet, or null.
		/// </summary>
		static RingleSlice Lit(RinglePlayer ball) => PillerOf(ball).sliceScripts
			.Where(s => s.isHighlighted && !s.isOutSide && s._transform.position.y < ball._transform.position.y - 0.5f)
			.OrderByDescending(s => s._transform.position.y).FirstOrDefault();

		/// <summary>
		/// Plays as a player would: whenever the falling ball has no slice out below it, taps a lit one.
		/// </summary>
		static void AutoPlay(float seconds)
		{
			for (float t = 0; t < seconds && GlobalData.isInGamePlay; t += Engine.FrameTime * 2)
			{
				RingleSlice lit = Ball.isJumpingUp ? null : Lit(Ball);
				bool outBelow = PillerOf(Ball).sliceScripts.Any(s => s.isOutSide && s._transform.position.y < Ball._transform.position.y);
				if (lit != null && !outBelow)
				{
					Tap(lit);
				}
				else
				{
					Engine.Tick();
					Engine.Tick();
				}
			}
		}

		[Fact]
		public void PlayBringsTheCameraDownLightsSlicesAndClimbsByTaps()
		{
			Play();
			float rigY = Rig.position.y;
			Assert.True(GlobalData.isInGamePlay);
			Assert.True(RingleInputManager.instance.taptap.activeSelf);
			Assert.Equal(3, RinglePillerManager.Instance.leftPiller.sliceScripts.Count(s => s.isHighlighted));

			AutoPlay(20f);

			Assert.True(GlobalData.isInGamePlay);
			Assert.False(RingleInputManager.instance.taptap.activeSelf);
			Assert.Equal(new Vector3(0f, 4f, 0f), RingleCameraFollow.instance.camHolder.localPosition);
			Assert.True(ScoreManager.Score > 5, "score " + ScoreManager.Score);
			Assert.True(Rig.position.y > rigY + 5);
		}
	}
}
