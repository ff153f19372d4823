using Dotzy;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
	public class DotzyTests : GameTest
	{
		readonly ITestOutputHelper output;
		public DotzyTests(ITestOutputHelper output) { this.output = output; }

		static CircleManager Load(bool tutorial = false)
		{
			Host.Load(Scenes.Dotzy);
			Engine.Run(0.1f);
			if (!tutorial)
			{
				Stats.IsToShowTutorial();
			}
			Assert.True(Host.Click("PlayButton"));
			Engine.Run(0.6f);
			return CircleManager.Instance;
		}

		static void Tap()
		{
			Engine.SetPointer(true, new Vector2(540f, 960f));
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(540f, 960f));
			Engine.Tick();
		}

		[Fact]
		public void Explore()
		{
			CircleManager c = Load(true);
			for (int i = 0; i < 10; i++)
			{
				output.WriteLine($"{Time.time:F2} c1 {c.circle1.position} {c.circle1.gameObject.activeInHierarchy} c2 {c.circle2.position} hand {c.tapHand.activeSelf} pause {c.gamepause} dots {c.dotzys.Count}");
				Engine.Run(0.1f);
			}
			Tap();
			Engine.Run(0.5f);
			output.WriteLine($"{CircleManager.targetCollect} {c.prefabObject.activeSelf} {GlobalData.isInGamePlay}");
		}
	}
}
