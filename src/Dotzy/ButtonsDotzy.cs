/*
 * Button handlers that play the button sound or start the tutorial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Dotzy
{
	public class ButtonsDotzy : MonoBehaviour
	{
		public void PlaySound()
		{
			SoundManager.PlayButtonSound();
		}

		public void Tutorial()
		{
			// The current level is saved before the level is set to 1, so it can be restored
			// later.
			PlayerPrefs.SetInt("LevelBeforeTuto", PlayerPrefs.GetInt("CurrentLevelNumber"));
			PlayerPrefs.SetInt("CurrentLevelNumber", 1);
			DotzyLevelManager.LevelNumber = PlayerPrefs.GetInt("CurrentLevelNumber");
			GameManager.Tutorial();
		}
	}
}
