/*
 * Holds the prefab and sprite references that the view classes instantiate, set in the Inspector
 * and grouped by the view that uses them. Views reach it through Instance from their Awake, so an
 * active holder must already be in the loaded scene by then.
 */
using UnityEngine;

public class InternalViewPrefabs : MonoBehaviour
{
    // instance
    private static InternalViewPrefabs instance;
    public static InternalViewPrefabs Instance
    {
        get
        {
            // Unity's null check is also true for a destroyed object, so a destroyed holder is
            // looked up again; with no active holder in the scene the lookup finds nothing and
            // null is returned.
            if (instance == null)
            {
                // If several active holders exist, which one is returned is not defined.
                instance = (InternalViewPrefabs)FindObjectOfType(typeof(InternalViewPrefabs));
            }
            return instance;
        }
    }

    [Header("GameView")]
    public GameObject gameView_gameCurrencyInfo;
    public GameObject gameView_gameScoreInfo;
    public GameObject gameView_pause;

    [Header("TutorialView")]
    public GameObject tutorialView_tutorialEnd;
    public GameObject tutorialView_tutorialText;

    [Header("MenuView")]
    public GameObject menuView_back;
    public GameObject menuView_background;
    public GameObject menuView_buyWithRuby;
    public GameObject menuView_buyWithVideo;
    public GameObject menuView_buyWithCharUnlockToken;
    public GameObject menuView_levelSelect;
    public GameObject menuView_logo;
    public GameObject menuView_menuCurrencyInfo;
    public GameObject menuView_menuScoreInfo;
    public GameObject menuView_play;
    public GameObject menuView_shareScreenShot;
    public GameObject menuView_tutorialStart;
    public GameObject menuView_videoCurrencyOffer;
    public GameObject menuView_buySpecialCharacter;
    public GameObject menuView_didNotCompleteSpecialCharacterCondition;

    [Header("PurchaseView")]
    public GameObject purchaseView_background;
    public GameObject purchaseView_selectedBox;

    [Header("LevelView - Select Level")]
    public GameObject levelView_background;
    public GameObject levelView_back;
    public GameObject levelView_header;
    public GameObject levelTypeSelector;
    public GameObject levelView_panel;

    [Header("LevelView - Finish Level")]
    public GameObject levelView_background_finishLevel;
    public GameObject levelView_backToLevelSelect;
    public GameObject crossPromotionIcon;
    public GameObject levelView_levelResult;

    [Header("Level Button")]
    public Sprite levelLockSprite;
    public Sprite levelUnlockSprite;
}
