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

		static int Balances()
		{
			return CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby) + CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.SpinToken)
				+ CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.LevelUnlockToken) + CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.CharacterUnlockToken);
		}
	}
}
