/*
 * Turns a button in the news popup into a shortcut to a game mode or one of its levels. OnEnable
 * resets the click guard, attaches ButtonAction, and colours and labels the button from gameMode.
 * A click saves the mode, and for level buttons also the level type and a level-select flag, then
 * loads the mode's scene through Navigation.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class NewsPlayButton : MonoBehaviour
{
    [Header("ButtonType")]
    public ButtonType buttonType;

    [Header("Level")]
    public LevelType levelType;
    public int levelNumber;

    [Header("Mode")]
    public GameMode gameMode;

    [Header("References")]
    public Image buttonBackground;
    public Text buttonText;
    public Text newModeLevelText;

    bool isClicked = false;

    void OnEnable()
    {
        isClicked = false;
        // The listener is added here and removed in OnDisable, so repeated enable and disable
        // cycles don't stack listeners.
        GetComponent<Button>().onClick.AddListener(ButtonAction);

        SetAppearance();
    }

    void OnDisable()
    {
        GetComponent<Button>().onClick.RemoveListener(ButtonAction);
    }

    void SetAppearance()
    {
        buttonBackground.color = ColorManager.GetGameModeColor(gameMode);
        buttonText.text = GameModeManager.GetGameModeNameForView(gameMode, true);
        // With ButtonType.None, neither case matches and newModeLevelText keeps its current text.
        switch (buttonType)
        {
            case ButtonType.Mode:
                newModeLevelText.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.new_mode));
                break;
            case ButtonType.Level:
                newModeLevelText.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.new_level));
                break;
        }
    }

    #region Action

    void ButtonAction()
    {
        // Further clicks are ignored until the next OnEnable, because a scene load has already
        // been requested.
        if (isClicked)
        {
            return;
        }
        isClicked = true;

        SoundManager.PlayButtonSound();

        switch (buttonType)
        {
            case ButtonType.Mode:
                ShowModeMenuView();
                break;
            case ButtonType.Level:
                ShowLevelView();
                break;
        }
    }

    void ShowModeMenuView()
    {
        GameModeManager.SaveGameMode(gameMode);
        Navigation.LoadScene(Navigation.GetCorrespondingScene(gameMode));
    }

    void ShowLevelView()
    {
        GameModeManager.SaveGameMode(gameMode);
        LevelTypeSelector.SaveCurrentEasyMediumHardSelector(levelType);

        // The flag is set before the load, so it is already in place when the game scene starts.
        GlobalData.isToShowLevelSelectView = true;
        Navigation.LoadScene(Navigation.GetCorrespondingScene(gameMode));
    }

    #endregion

    public enum ButtonType
    {
        None,
        Mode,
        Level
    }
}
