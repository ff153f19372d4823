using UnityEngine;
using UnityEngine.UI;

public class FortuneWheelScene : MonoBehaviour
{
    public static FortuneWheelScene Instance;
    /// <summary>
    /// Layer indices; they must match the layers set on the hook and wheel objects.
    /// </summary>
    public static readonly int HOOK = 30;
    public static readonly int WHEEL = 31;
    [Header("UI")]
    public Button backToHomeButton;
    public Button tokenSpinButton;
    public Button freeSpinButton;
    public RectTransform insufficientRubyMessage;
    public RectTransform countDownMessage;
    public Text insufficientRubyText;
    public Text countDownText;

    private void Awake()
    {
        if (Instance == null)
            Instance = this;

        //Ignore all layer collisions except between the hook and the wheel
        for (int i = 0; i <= 31; i++)
        {
            for (int j = 0; j <= 31; j++)
            {
                Physics.IgnoreLayerCollision(i, j, true);
                Physics2D.IgnoreLayerCollision(i, j, true);
            }
        }
        Physics2D.IgnoreLayerCollision(HOOK, WHEEL, false);
    }

    private void OnDestroy()
    {
        //Let all layers collide again in the scenes that follow
        Navigation.LetAllLayersCollide();
    }
}
