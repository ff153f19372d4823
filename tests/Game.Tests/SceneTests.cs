using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class SceneTests : GameTest
	{
		[Fact]
		public void MenuShowsItsViewAndTheSettingsButtonOpensSettings()
		{
			Host.Load(Scenes.Menu);
			Engine.Run(1f);
			Assert.True(Object.FindObjectOfType<MenuView>().menuCanvas.activeInHierarchy);
			Assert.False(ViewManager.Instance.settingsView.settingsCanvas.activeSelf);

			Assert.True(Host.Click("SettingsButton"));
			Engine.Run(1f);

			Assert.True(ViewManager.Instance.settingsView.isOpen);
			Assert.True(ViewManager.Instance.settingsView.holder.activeInHierarchy);
		}

		[Fact]
		public void ModeListMarksTheCurrentModeAndBackReturnsToTheMenu()
		{
			GameModeManager.SaveGameMode(GameMode.QUBELY);
			Host.Load(Scenes.GameMode);
			Engine.Run(1f);
			Assert.True(GameModeView.Instance.selectedQubely.activeSelf);
			Assert.False(GameModeView.Instance.selectedDuckling.activeSelf);

			Assert.True(Host.Click("BackButton"));
			Engine.Run(1.5f);

			Assert.Equal((int)Scenes.Menu, SceneManager.GetActiveScene().buildIndex);
		}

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
