/*
 * Drives the TickyTap scene through the scene host and the frame loop, then checks the static game
 * state that results. Every test begins with Load, which gives the scene half a second of frames
 * to settle before anything is pressed. Click fails the test at once if the named button cannot be
 * found. After a successful click it runs the frame loop for the given time.
 */
using Example;
using TickyTap;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The TickyTap game through the scene builder and the frame loop: its buttons start the round,
	/// the tutorial and a revival, end the tutorial and reload the scene; the tap target pops.
	/// </summary>
	public class TickyTapTests : GameTest
	{
		static GameObject Hand => InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject;

		static void Load()
		{
			Host.Load(Scenes.TickyTap);
			Engine.Run(0.5f);
		}

		static void Click(string button, float seconds = 0.1f)
		{
			Assert.True(Host.Click(button), "no button " + button);
			Engine.Run(seconds);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void PlayStartsTheTutorialFirstAndAnEndlessRunAfter(bool first)
		{
			Load();
			if (!first)
			{
				// Only the second case calls this before Play, and its assertions then expect no
				// tutorial and a hidden hand.
				Stats.IsToShowTutorial();
			}
			Click("TickyTapPlay");

			Assert.True(TickyTapManager.gameStarted && GlobalData.isInGamePlay);
			Assert.Equal(GAMEPLAY_TYPE.INFINITE, GameManager.GamePlayType);
			Assert.Equal(first, GlobalData.isInTutorial);
			Assert.Equal(first, Hand.activeSelf);
		}

		[Theory]
		[InlineData("TickyTapRevival", false)]
		[InlineData("TickyTapTutorial", true)]
		public void RevivalAndTutorialStartTheRound(string button, bool tutorial)
		{
			Load();
			Click(button);

			Assert.True(TickyTapManager.gameStarted);
			Assert.Equal(tutorial, GlobalData.isInTutorial);
			Assert.Equal(tutorial, Hand.activeSelf);
		}

		[Theory]
		[InlineData("TickyTapRetry")]
		[InlineData("TickyTapOkay")]
		[InlineData("ExitTutorial")]
		public void RetryAndTheTutorialsEndsReloadTheScene(string button)
		{
			Load();
			Click("TickyTapTutorial");
			// The round is captured before the reload so that NotSame below can prove the scene
			// was rebuilt rather than reused.
			TickyTapManager round = TickyTapManager.Instance;
			Click(button, 2f);

			Assert.NotSame(round, TickyTapManager.Instance);
			Assert.Equal(Scenes.TickyTap, Navigation.GetCurrentScene());
			Assert.Equal(button != "ExitTutorial", TickyTapManager.gameStarted);
			// Only the Okay button is expected to store 1 under FirstTimeTutorial. Retry and
			// ExitTutorial leave it at 0.
			Assert.Equal(button == "TickyTapOkay" ? 1 : 0, PlayerPrefs.GetInt("FirstTimeTutorial"));
			Assert.False(GlobalData.isInTutorial || GlobalData.isInGamePlay);
		}

		[Fact]
		public void TheTapTargetPopsInAndLeavesABurstCopyWhenDisabled()
		{
			Load();
			TickyTapZoomInOut target = Object.FindObjectOfType<TickyTapZoomInOut>();
			Assert.Equal(1f, target.transform.localScale.x, 2);

			target.SetDisable();
			// SetDisable is expected to spawn a copy named TapTarget(Clone), move the original off
			// to (-1000, -1000) and hide it.
			TickyTapZoomInOut copy = GameObject.Find("TapTarget(Clone)").GetComponent<TickyTapZoomInOut>();
			Assert.Equal(new Vector3(-1000f, -1000f, 1f), target.transform.position);
			Assert.False(copy.enabled || target.GetComponent<SpriteRenderer>().enabled);
			// After 0.12 s the copy has grown to about twice its size, checked to one decimal
			// place. After a further 0.5 s it has shrunk to 0.01.
			Engine.Run(0.12f);
			Assert.Equal(2f, copy.transform.localScale.x, 1);
			Engine.Run(0.5f);
			Assert.Equal(0.01f, copy.transform.localScale.x, 2);
		}
	}
}
