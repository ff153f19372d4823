/*
 * Runs the gift flow across five child popups. Enabling opens the main popup; closing it branches
 * on GiftManager.giftType to the free-gift, like or rate popup. Those lead on to collecting the
 * gift, an optional video that doubles it, or closing everything. Every step goes through
 * OpenPopup, which hides all five children, shows one and plays a scale pulse on this object;
 * passing null shrinks the object away instead.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GiftPopup : MonoBehaviour
{
    public Text titleText;
    public Text descriptionText;

    public GameObject mainPopup;
    public GameObject freeGiftPopup;
    public GameObject doubleGiftPopup;
    public GameObject likeForRubyPopup;
    public GameObject rateForRubyPopup;

    GiftType giftType;

    void OnEnable()
    {
        // The scale is reset before OpenMainPopup, so the opening pulse starts from the value held
        // in PV.V_0_0_0 on every enable.
        transform.localScale = PV.V_0_0_0;

        OpenMainPopup();
    }

    void OpenMainPopup()
    {
        OpenPopup(mainPopup);
    }

    public void CloseMainPopup()
    {
        // The type is read when the main popup closes, not when it opens, so it reflects
        // GiftManager's state at that moment.
        giftType = GiftManager.giftType;

        switch (giftType)
        {
            case GiftType.None:
                CloseAll();
                break;
            case GiftType.FreeRuby:
            case GiftType.FreeSpinToken:
            case GiftType.FreeLevelUnlockToken:
            case GiftType.FreeCharUnlockToken:
                OpenFreeGiftPopup();
                break;
            case GiftType.LikeForRuby:
                OpenLikeForRubyPopup();
                break;
            case GiftType.RateForRuby:
                OpenRateForRubyPopup();
                break;
        }

        // This runs after the switch whichever branch was taken, including None, where the popup
        // has already closed.
        GiftManager.Instance.SaveLastGiftDateTime();
    }


    void OpenFreeGiftPopup()
    {
        OpenPopup(freeGiftPopup);
    }

    public void CloseFreeGiftPopupByCollect()
    {
        GiftManager.CollectGift();
        CloseAll();
    }

    /// <summary>
    /// The gift is collected here once, before the video. When the video callback opens the double
    /// popup, CloseDoubleGiftPopup collects it a second time.
    /// </summary>
    public void CloseFreeGiftPopupByVidoeDouble()
    {
        GiftManager.CollectGift();
        AdExpert.ShowVideoAd(OpenDoubleGiftPopup);
    }

    void OpenDoubleGiftPopup()
    {
        OpenPopup(doubleGiftPopup);
    }

    public void CloseDoubleGiftPopup()
    {
        GiftManager.CollectGift();
        CloseAll();
    }

    void OpenLikeForRubyPopup()
    {
        OpenPopup(likeForRubyPopup);
    }

    /// <summary>
    /// The like and rate popups lead into the free-gift popup, whose buttons then collect the
    /// reward.
    /// </summary>
    public void CloseLikeForRubyPopup()
    {
        OpenFreeGiftPopup();
        GiftManager.Like();
    }

    void OpenRateForRubyPopup()
    {
        OpenPopup(rateForRubyPopup);
    }

    public void CloseRateForRubyPopup()
    {
        OpenFreeGiftPopup();
        GiftManager.Rate();
    }

    void OpenPopup(GameObject activePopup)
    {
        mainPopup.SetActive(false);
        freeGiftPopup.SetActive(false);
        doubleGiftPopup.SetActive(false);
        likeForRubyPopup.SetActive(false);
        rateForRubyPopup.SetActive(false);

        // Null is the close signal: CloseAll passes it so every child stays hidden and the
        // container shrinks away.
        if (activePopup != null)
        {
            activePopup.SetActive(true);
            ShowPopup();
        }
        else
        {
            ClosePopup();
        }
    }

    void CloseAll()
    {
        OpenPopup(null);
        Notification.Cancel();
    }

    void ShowPopup()
    {
        // SetUpdate(true) runs the tween on unscaled time, so the pulse plays even while the game
        // is paused. The second tween waits 0.2 s, so the object grows to 1.25 and then settles at
        // 1 over 0.4 s in total.
        transform.DOScale(1.25f, 0.2f).SetUpdate(true);
        transform.DOScale(1, 0.2f).SetDelay(0.2f).SetUpdate(true);
    }

    void ClosePopup()
    {
        transform.DOScale(1.25f, 0.2f).SetUpdate(true);
        // This is the same pulse, but the second step ends at scale 0, so the popup grows briefly
        // and then disappears.
        transform.DOScale(0, 0.2f).SetDelay(0.2f).SetUpdate(true);
    }

    public void SetText(string title, string description)
    {
        if (titleText != null)
        {
            titleText.text = title;
        }

        if (descriptionText != null)
        {
            descriptionText.text = description;
        }
    }
}
