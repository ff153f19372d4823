/*
 * Drives one mode button on a mode-selection screen. On Start it shows the mode's localized name
 * in upper case and its best score; on click it saves the mode and loads that mode's scene.
 */
using Dotzy;
using UnityEngine;
using UnityEngine.UI;

public class GameModeSelect : MonoBehaviour
{
	public GameMode gameMode;
	public Button button;
	public Text gameNameText;
	public Text bestScoreText;

	void Start()
	{
		ShowName();
		ShowBestScore();
	}

	private void OnEnable()
	{
		// The listener is added on enable and removed on disable, so enabling the button again
		// does not stack handlers.
		button.onClick.AddListener(ButtonAction);
	}

	private void OnDisable()
	{
		button.onClick.RemoveListener(ButtonAction);
	}

	void ButtonAction()
	{
		if (!GameModeView.Instance.isModeButtonPressed) //prevent waiting scene if the mode button is pressed multiple times
		{	
			GameModeView.Instance.isModeButtonPressed = true;

			GameEvents.OnModeChangeStart();
			SoundManager.PlayButtonSound();
			GameModeView.Instance.ShowModeSelected();
			// The mode is saved before LoadScene, so the loaded scene can read it from
			// CURRENT_GAME_MODE.
			GameModeManager.SaveGameMode(gameMode);

			Navigation.LoadScene(Navigation.GetCorrespondingScene(gameMode), 0f);
		}
	}

	// Show game mode name.
	void ShowName()
	{
		gameNameText.text = GameModeManager.GetGameModeNameForView(gameMode, true);
	}
	void ShowBestScore()
	{
		// For DOTZY the text shows the highest unlocked level from PlayerPrefs instead of a score.
		// GetInt returns 0 when that key is unset.
		if (gameMode == GameMode.DOTZY)
		{
			bestScoreText.text = PlayerPrefs.GetInt(Dotzy.DotzyLevelManager.MaxLevelUnlocked).ToString();
		}
		else
		{
			bestScoreText.text = Stats.GetBestScore(gameMode).ToString();
		}
	}
}
