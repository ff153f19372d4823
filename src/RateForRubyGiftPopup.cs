/*
 * A star-rating picker for the rate-for-ruby gift. Each enable clears the stars and disables the
 * OK button; Rate fills the chosen number of stars and enables OK.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateForRubyGiftPopup : MonoBehaviour
{
    [Header("Asset References")]
    public Sprite emptyStarSprite;
    public Sprite filledStarSprite;

    [Header("Holder References")]
    public Image[] starImages;
    public Button rateForRubyOkButton;

    int starImagesLength;

    void OnEnable()
    {
        EmptyStars();
        rateForRubyOkButton.interactable = false;
    }

    /// <summary>
    /// Rate(3) on five images leaves stars 0–2 filled and 3–4 empty. The star value must not exceed
    /// starImages.Length.
    /// </summary>
    public void Rate(int star)
    {
        EmptyStars();
        FillStars(star);
        rateForRubyOkButton.interactable = true;
    }

    void FillStars(int starCount)
    {
        starImagesLength = starImages.Length;
        for (int x = 0; x < starCount; x++)
        {
            starImages[x].sprite = filledStarSprite;
        }
    }

    void EmptyStars()
    {
        starImagesLength = starImages.Length;
        // Every image is reset, so a lower rating after a higher one leaves no stale filled stars.
        for (int x = 0; x < starImagesLength; x++)
        {
            starImages[x].sprite = emptyStarSprite;
        }
    }
}
