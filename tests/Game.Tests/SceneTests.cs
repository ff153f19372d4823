using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SceneTests : GameTest
	{
		[Fact]
		public void FreeSpinTurnsTheWheelAndPaysOnePrize()
		{
			Host.Load(Scenes.FortuneWheel);
			Engine.Run(0.5f);
			int before = Balances();

			Assert.True(Host.Click("FreeSpinButton"));
			Assert.False(FortuneWheelScene.Instance.backToHomeButton.interactable);
			Engine.Run(12f);

			Assert.False(FortuneWheel.Instance.isStartedRotating);
			Assert.True(Balances() > before);
			Assert.False(FortuneWheelScene.Instance.freeSpinButton.gameObject.activeSelf);
			Assert.True(FortuneWheelScene.Instance.backToHomeButton.interactable);
		}

		[Fact]
		public void TypedCommandsRunTheMenuAndEndWithItsState()
		{
			Host.Load(Scenes.Menu);
			System.IO.StringWriter output = new System.IO.StringWriter();

			Host.Run(new System.IO.StringReader("frames 120\nclick GiftButton\nseconds 1\nnope\n"), output);

			string text = output.ToString();
			Assert.Contains("clicked GiftButton", text);
			Assert.Contains("unknown command: nope", text);
			Assert.Contains("scene: Menu", text);
			Assert.Contains("pop-up: GiftPopup", text);
		}

		[Fact]
		public void TheStartRefusesAnUnknownSceneOrOneWithoutABuilder()
		{
			Assert.NotEqual(0, Program.Main(new[] { "Nowhere" }));
			Scenes unbuilt = System.Array.Find((Scenes[])System.Enum.GetValues(typeof(Scenes)), s => !Host.HasBuilder(s));
			if (!Host.HasBuilder(unbuilt))
			{
				Assert.NotEqual(0, Program.Main(new[] { unbuilt.ToString() }));
			}
		}

		static int Balances()
		{
			return CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby) + CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.SpinToken)
				+ CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.LevelUnlockToken) + CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.CharacterUnlockToken);
		}
	}
}
