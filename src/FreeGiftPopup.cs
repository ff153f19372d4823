/*
 * Describes the single free gift each time the popup is enabled. It reads GiftManager.giftType and
 * puts the matching sprite in both image holders, with its text. It shows the double-with-video
 * button only when AdExpert reports a video is available. The gift type has to be set before
 * activation.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FreeGiftPopup : MonoBehaviour
{
    [Header("Asset References")]
    public Sprite freeGiftInfoImageRubySprite;
    public Sprite freeGiftInfoImageSpinSprite;
	public Sprite freeGiftInfoImageCharUnlockSprite;
	public Sprite freeGiftInfoImageLevelUnlockSprite;

    [Header("Holder References")]
    public Image freeGiftInfoImageLeft;
    public Image freeGiftInfoImageRight;
    public Text freeGiftInfoText;

    public Button doubleGiftWithVideoButton;

    void OnEnable()
    {
        GiftType giftType = GiftManager.giftType;

        Sprite giftSprite = null;
        string giftText = null;
        switch (giftType)
        {
            case GiftType.FreeSpinToken:
                giftSprite = freeGiftInfoImageSpinSprite;
                giftText = $"You receive 1 Spin";
                break;
			case GiftType.FreeCharUnlockToken:
				giftSprite = freeGiftInfoImageCharUnlockSprite;
				giftText = $"You receive 1 Character Unlock";
				break;
			case GiftType.FreeLevelUnlockToken:
				giftSprite = freeGiftInfoImageLevelUnlockSprite;
				giftText = $"You receive 1 Level Unlock";
				break;
			// Any other gift type, FreeRuby included, shows the ruby sprite and 25 rubies.
			default:
                giftSprite = freeGiftInfoImageRubySprite;
                giftText = $"You receive 25 Rubies";
                break;
        }

        freeGiftInfoImageLeft.sprite = giftSprite;
        freeGiftInfoImageRight.sprite = giftSprite;
        freeGiftInfoText.text = giftText;

        // Ad availability is checked only once per enable. If a video becomes available while the
        // popup stays open, the button stays hidden until the next enable.
        if (AdExpert.IsVideoAvailable())
        {
            doubleGiftWithVideoButton.gameObject.SetActive(true);
        }
        else
        {
            doubleGiftWithVideoButton.gameObject.SetActive(false);
        }
    }
}
