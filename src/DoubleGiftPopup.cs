/*
 * Shows what the doubled gift is worth each time the popup is enabled. It reads the shared
 * GiftManager.giftType and puts the same sprite in both image holders, with a matching sentence.
 * The gift type must be set before the popup is activated.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleGiftPopup : MonoBehaviour
{
    [Header("Asset References")]
    public Sprite doubleGiftInfoImageRubySprite;
    public Sprite doubleGiftInfoImageSpinSprite;
    public Sprite doubleGiftInfoImageCharUnlockSprite;
    public Sprite doubleGiftInfoImageLevelUnlockSprite;

    [Header("Holder References")]
    public Image doubleGiftInfoImageLeft;
    public Image doubleGiftInfoImageRight;
    public Text doubleGiftInfoText;

    void OnEnable()
    {
        GiftType giftType = GiftManager.giftType;

        Sprite giftSprite = null;
        string giftText = null;
        // Spins, character unlocks and level unlocks each have their own case. Every other value,
        // FreeRuby included, falls to the ruby sprite and the 50-ruby text, which is twice the 25
        // that FreeGiftPopup shows.
        switch (giftType)
        {
            case GiftType.FreeSpinToken:
                giftSprite = doubleGiftInfoImageSpinSprite;
                giftText = $"You receive 2 Spins";
                break;
			case GiftType.FreeCharUnlockToken:
			    giftSprite = doubleGiftInfoImageCharUnlockSprite;
				giftText = $"You receive 2 Character Unlocks";
				break;
			case GiftType.FreeLevelUnlockToken:
			    giftSprite = doubleGiftInfoImageLevelUnlockSprite;
			    giftText = $"You receive 2 Level Unlocks";
			    break;
           default:
                giftSprite = doubleGiftInfoImageRubySprite;
                giftText = $"You receive 50 Rubies";
                break;
        }

        // Both holders get the same sprite; for example, FreeSpinToken puts the spin sprite on
        // both the left and the right image.
        doubleGiftInfoImageLeft.sprite = giftSprite;
        doubleGiftInfoImageRight.sprite = giftSprite;
        doubleGiftInfoText.text = giftText;
    }
}
