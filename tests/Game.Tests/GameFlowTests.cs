using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class GameFlowTests : GameTest
	{
		[Fact]
		public void Smoke()
		{
			GameModeManager.SaveGameMode(GameMode.DUCKLING);
			SceneManager.RegisterBuilder((int)Scenes.Duckling, () => { GameSceneCommon.Build(); Make.Activate(); });
			SceneManager.LoadScene((int)Scenes.Duckling);
			Engine.Run(1f);
			Assert.True(InternalViewManager.Instance.menuView.canvas.gameObject.activeSelf);
			Assert.True(Host.Click("Play"));
			Engine.Run(1.5f);
			Assert.True(GlobalData.isInGamePlay);
		}
	}
}
