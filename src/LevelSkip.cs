/*
 * A skip button that unlocks a level through LevelManager.UnlockLevelAndPlay, either after a
 * rewarded video or by spending one LevelUnlockToken, as set by skipType.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSkip : MonoBehaviour
{
    public SkipType skipType;
    public Button button;

    bool isButtonPressed;

    private void OnEnable()
    {
        button.onClick.AddListener(ButtonAction);
        button.interactable = true;
    }

    private void OnDisable()
    {
        button.onClick.RemoveListener(ButtonAction);
        isButtonPressed = false;
    }

    private void ButtonAction()
    {
        if (isButtonPressed)
        {
            return;
        }

        isButtonPressed = true;
        SoundManager.PlayButtonSound();
        GameEvents.OnSkipLevelPressed();

        // The button stays non-interactable until OnEnable runs again. For a video skip, the
        // unlock happens only if ShowVideoAd invokes its callback.
        button.interactable = false;

        switch (skipType)
        {
            case SkipType.VideoSkip:
                WatchAdToUnlockLevel();
                break;

            case SkipType.TokenSkip:
                UseTokenToUnlockLevel();
                break;
        }
    }

    private void WatchAdToUnlockLevel()
    {
        AdExpert.ShowVideoAd(() =>
        {
            UnlockLevel();
        });
    }

    private void UseTokenToUnlockLevel()
    {
        // One token is taken before the unlock is called.
        CurrencyManager.TakeVirtualCurrency(VirtualCurrencyType.LevelUnlockToken, 1);
        UnlockLevel();
    }

    private void UnlockLevel()
    {
        LevelManager.UnlockLevelAndPlay();
    }
}
