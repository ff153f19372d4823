/*
 * Shows one virtual currency's icon and balance in a menu and draws attention to it when that
 * currency runs short. Start picks the sprite for the configured currency type and reads the
 * balance once; after that, the store's balance-changed event keeps the count text current. A
 * not-enough-currency event for the same type plays a scale-and-shake tween with a warning
 * vibration and sound. Event handlers are subscribed in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;



/// <summary>
/// Attach this component to show some currency info.
/// </summary>
public class MenuCurrencyInfo : MonoBehaviour
{
    // inspector fields
    public VirtualCurrencyType virtualCurrencyType;
    [Header("Asset References")]
    public Sprite       rubySprite;
    public Sprite       spinTokenSprite;
    public Sprite       charUnlockTokenSprite;
    public Sprite       levelUnlockTokenSprite;
    [Header("Holder References")]
    public RectTransform    rectTransform;
    public Image        currencyImage;
    public Text         count;
    private bool        isAlreadyShaking;

    // lifecycle
    private void OnEnable()
    {
        Soomla.Store.StoreEvents.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
        GameEvents.OnNotEnoughCurrency += OnNotEnoughCurrency;
    }
    private void OnDisable()
    {
        Soomla.Store.StoreEvents.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;
        GameEvents.OnNotEnoughCurrency -= OnNotEnoughCurrency;
    }
    void Start()
    {
        // setup image
        Sprite   sprite = null;
        // A currency type with no case here leaves sprite null, so the image is given no sprite.
        switch(virtualCurrencyType)
		{
            case VirtualCurrencyType.Ruby:
                sprite = rubySprite;
                break;

            case VirtualCurrencyType.SpinToken:
                sprite = spinTokenSprite;
                break;

            case VirtualCurrencyType.CharacterUnlockToken:
                sprite = charUnlockTokenSprite;
                break;

            case VirtualCurrencyType.LevelUnlockToken:
                sprite = levelUnlockTokenSprite;
                break;
        }
        this.currencyImage.sprite = sprite;

        // setup count
        this.count.text = CurrencyManager.GetCurrencyBalance(virtualCurrencyType).ToString();
    }

    // callbacks
    private void OnCurrencyBalanceChanged(Soomla.Store.VirtualCurrency vc, int balance, int amountAdded)
    {
        // The event fires for every currency, so its item id is mapped back to a currency type and
        // only a match updates the text.
        if(virtualCurrencyType == CurrencyManager.GetVirtualCurrencyType(vc.ItemId))
            this.count.text = balance.ToString();
    }
    private void OnNotEnoughCurrency(VirtualCurrencyType virtualCurrencyType)
    {
        // The parameter has the same name as the field, so this. is needed to compare the
        // configured type with the requested one.
        if(this.virtualCurrencyType == virtualCurrencyType && isAlreadyShaking == false)
        {
            // mark it to avoid doing it twice at the same time for the same currency
            isAlreadyShaking = true;

            // then scale+shake
            Sequence   sequence = DOTween.Sequence();
            sequence.Append(rectTransform.DOScale(1.3f, 0.1f));
            // Yoyo with 4 loops moves 25 units left and back twice, so the shake ends where it
            // began; the whole sequence takes 0.6 s.
            sequence.Append(rectTransform.DOAnchorPosX(rectTransform.anchoredPosition.x - 25.0f, 0.1f).SetLoops(4, LoopType.Yoyo));
            sequence.Append(rectTransform.DOScale(1.0f, 0.1f));
            sequence.OnComplete(delegate()
            { 
                // Cleared only when the sequence completes, so a repeat request during the
                // animation is ignored.
                isAlreadyShaking = false; 
            });

            // vibrate device, if the haptic-feedback is enabled
            VibrationManager.TriggerVibration(HapticTypes.Warning);
            SoundManager.PlaySound(SoundManager.Instance.sound_NotEnoughCurrency);
        }
    }
}
