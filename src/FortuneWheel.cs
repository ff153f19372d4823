using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Drives one spin: spends a free spin or a token, applies a random torque, and flags the stop
/// check once the body has slowed down.
/// </summary>
public class FortuneWheel : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance to wake; a later copy leaves it unchanged.
    /// </summary>
    public static FortuneWheel Instance;
    public GameObject hook;
    [HideInInspector]
    public GameObject lastCollidedPart;
    public Rigidbody2D rb;
    public Color selectedColor;
    [HideInInspector]
    public bool isToCheckWheel;
    [HideInInspector]
    public bool isStartedRotating;

    private bool isShowingMessage;
    private float timeToCheckWheel;
    private Vector3 messagePos;
    /// <summary>
    /// Start shows the token button if this amount is available, and RotateWheel spends it, so both
    /// read this one value.
    /// </summary>
    private const int TOKEN_AMOUNT_TO_START_SPIN = 1; //the token amount that used to rotate the wheel

    private void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    void Start()
    {
        FortuneWheelScene.Instance.freeSpinButton.gameObject.SetActive(false);
        FortuneWheelScene.Instance.tokenSpinButton.gameObject.SetActive(false);

        messagePos = FortuneWheelScene.Instance.insufficientRubyMessage.transform.localPosition;

        // The free spin takes priority; the token button is shown only when no free spin is
        // offered today.
        if (DailyFreeSpin.Instance.IsToOfferFreeSpin()) //show the player if the free spin is available
        {
            FortuneWheelScene.Instance.freeSpinButton.gameObject.SetActive(true);
            FortuneWheelScene.Instance.countDownText.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.get_your_daily_free_spin_come_back_everyday_for_your_free_spin));
        }
        else if (CurrencyManager.IsCurrencyAvailable(VirtualCurrencyType.SpinToken, TOKEN_AMOUNT_TO_START_SPIN)) //show the player if enough token is available to spin
        {
            FortuneWheelScene.Instance.tokenSpinButton.gameObject.SetActive(true);
            FortuneWheelScene.Instance.countDownText.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.daily_free_spin_available_in));
        }
    }

    void Update()
    {
        if (isStartedRotating) //if the wheel is rotating
        {
            // Wait at least one second after the push so the wheel's starting speed cannot satisfy
            // the slow-down test.
            timeToCheckWheel += Time.deltaTime;
            // Once the speed drops to 2 degrees per second or below, WheelHook picks the segment
            // under the hook on its next trigger stay.
            if (timeToCheckWheel >= 1f && Mathf.Abs(rb.angularVelocity) <= 2f) //if the wheel is slowing down
            {
                //check the wheel position
                isToCheckWheel = true;
            }
        }

        // While no free spin is offered, the count-down text tells the time left to the next one.
        if (!DailyFreeSpin.Instance.IsToOfferFreeSpin())
            FortuneWheelScene.Instance.countDownText.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.daily_free_spin_available_in)) + " " + DailyFreeSpin.Instance.GetTimeLeftToNextFreeSpin();

        //return the hook position to the default smoothly
        hook.transform.localRotation = Quaternion.Slerp(hook.transform.localRotation, Quaternion.Euler(Vector3.zero), Time.deltaTime / 0.1f);
    }

    #region BUTTONS ACTION CALLED FROM EDITOR
    public void RubySpin() //called from editor
    {
        RotateWheel(SpinType.TokenSpin);
    }

    public void FreeSpin() //called from editor
    {
        RotateWheel(SpinType.FreeSpin);
    }
    #endregion

    private void RotateWheel(SpinType spinType)
    {
        // Ignores presses while a spin is running, so a second spend or save cannot happen.
        if (isStartedRotating)
            return;

        switch (spinType)
        {
            case SpinType.FreeSpin:
                Rotate();
                GameEvents.OnFortuneWheelSpin(SpinType.FreeSpin);

                // Saved after the spin starts, so the free offer goes away until DailyFreeSpin
                // offers it again.
                DailyFreeSpin.Instance.SaveLastFreeSpinDateTime(); //save the spin time
                FortuneWheelScene.Instance.freeSpinButton.gameObject.SetActive(false); //close the free spin button for today
                FortuneWheelScene.Instance.countDownText.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.daily_free_spin_available_in)); //count down text changed to free spin available in
                break;
            case SpinType.TokenSpin:
                //spin the wheel if the player has enough token (spend token); otherwise show error message
                if (CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.SpinToken) >= TOKEN_AMOUNT_TO_START_SPIN)
                {
                    // The token is taken before the wheel turns; if the token is short, nothing
                    // turns and only the message shows.
                    CurrencyManager.TakeVirtualCurrency(VirtualCurrencyType.SpinToken, TOKEN_AMOUNT_TO_START_SPIN);

                    Rotate();
                    GameEvents.OnFortuneWheelSpin(SpinType.TokenSpin);

                    FortuneWheelScene.Instance.tokenSpinButton.gameObject.SetActive(false);
                }
                else
                {
                    ShowNotEnoughCurrency();
                }
                break;
            default:
                break;
        }
    }

    private void Rotate()
    {
        timeToCheckWheel = 0;

        isStartedRotating = true;
        isToCheckWheel = false;
        // Negative torque turns the wheel clockwise; Random.Range with ints returns 45 to 54, so
        // the spin strength varies.
        rb.AddTorque(-Random.Range(45, 55), ForceMode2D.Impulse);

        //  Inputs closing until the spinning is finished
        FortuneWheelScene.Instance.backToHomeButton.interactable = false;
        FortuneWheelScene.Instance.tokenSpinButton.interactable = false;
        FortuneWheelScene.Instance.freeSpinButton.interactable = false;
    }

    private void ShowNotEnoughCurrency()
    {
        CurrencyManager.NotEnoughCurrency(VirtualCurrencyType.SpinToken);

        // The currency callback runs on every press, but only one slide animation plays at a time.
        if (isShowingMessage)
        {
            return;
        }

        isShowingMessage = true;

        // Slides in to x = 0 over 0.2 s, holds 1.5 s, then goes back to the position saved in
        // Start.
        DOTween.Sequence()
            .Append(FortuneWheelScene.Instance.insufficientRubyMessage.transform.DOLocalMoveX(0, 0.2f).SetEase(Ease.OutBack))
            .Append(FortuneWheelScene.Instance.insufficientRubyMessage.transform.DOLocalMoveX(messagePos.x, 0.2f).SetDelay(1.5f).SetEase(Ease.InBack))
            .OnComplete(() => isShowingMessage = false);
    }
}
