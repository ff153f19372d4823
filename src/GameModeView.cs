/*
 * Drives the game-mode list screen. On start it highlights the current mode's entry, then takes
 * one of two paths: a one-time scroll through the whole list, or a pulse on the current entry with
 * the list jumped so that entry is in view. The current mode is read from
 * GameModeManager.CURRENT_GAME_MODE each time. Two parallel switch statements match it to a
 * highlight object and to an entry RectTransform. ShowModeSelectedAnimation must run before
 * SnapToSelected, because it stores the sibling index the snap uses.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class GameModeView : MonoBehaviour {
    /// <summary>
    /// Set by the first instance to wake; a later instance leaves it pointing at the first one.
    /// </summary>
    public static GameModeView Instance;
    
    /// <summary>
    /// Static, so a value set before this scene loads is still there when Start reads it; true
    /// picks the auto-scroll path over the pulse-and-snap path.
    /// </summary>
    public static bool isToAutoScroll;
    public bool isModeButtonPressed;

    public ScrollRect myScrollRect;
    public float scrollTime;

    [Header("RectTransforms")]
    public RectTransform rectTransformDotzy;
    public RectTransform rectTransformDropple;
    public RectTransform rectTransformDegree360;
    public RectTransform rectTransformNaitIt;
    public RectTransform rectTransformStairway;
    public RectTransform rectTransformQubely;
    public RectTransform rectTransformRingle;
    public RectTransform rectTransformMadHead;
    public RectTransform rectTransformTunnel;
    public RectTransform rectTransformDuckling;
    public RectTransform rectTransformBumbleUp;
    public RectTransform rectTransformTickyTap;
    public RectTransform rectTransformSwingDwing;

    [Header("Selected")]
    public GameObject selectedDotzy;
    public GameObject selectedDropple;
    public GameObject selectedDegree360;
    public GameObject selectedNaitIt;
    public GameObject selectedStairway;
    public GameObject selectedQubely;
    public GameObject selectedRingle;
    public GameObject selectedMadHead;
    public GameObject selectedTunnel;
    public GameObject selectedDuckling;
    public GameObject selectedBumbleUp;
    public GameObject selectedTickyTap;
    public GameObject selectedSwingDwing;

    /// <summary>
    /// Combined with CONSTANT.BUNDLE_VERSION so the auto-scroll plays at most once on a device for
    /// each bundle version.
    /// </summary>
    private const string KEY_PREFIX_AUTO_SCROLL = "key_prefix_auto_scroll_";

    /// <summary>
    /// Position of the current mode's entry among its siblings, written by
    /// ShowModeSelectedAnimation and read by SnapToSelected.
    /// </summary>
    private int selectedIndex;

    private void Awake() {
        if (Instance == null) {
            Instance = this;
        }

        isModeButtonPressed = false;
    }

    
    private void Start() {
        ShowModeSelected();

        if (isToAutoScroll) {
            //Hide them quick so we can scroll them smooth
            HideAllModeSelected();

            // The key is written before the coroutine starts, so a later Start with the same
            // bundle version skips the scroll even if this one is cut short.
            if (!PlayerPrefs.HasKey(KEY_PREFIX_AUTO_SCROLL + CONSTANT.BUNDLE_VERSION)) {
                PlayerPrefs.SetInt(KEY_PREFIX_AUTO_SCROLL + CONSTANT.BUNDLE_VERSION, 1);
                StartCoroutine(_AutoScroll(myScrollRect, 0, 1, scrollTime));
            }
        } else {
            ShowModeSelectedAnimation();
            SnapToSelected();
        }
    }

    private void SnapToSelected() {
        // Takes the scroll rect's first child as the list content, and the first row's height plus
        // the layout spacing as the distance between rows; this assumes every row has that height.
        var content = myScrollRect.transform.GetChild(0).GetComponent<RectTransform>();
        var space = content.GetComponent<VerticalLayoutGroup>().spacing + content.GetChild(0).GetComponent<RectTransform>().rect.height;
        // Offsets by whole rows so the selected entry sits three rows below the top. For example,
        // spacing 20 and row height 200 give 220 per row, so index 7 moves 880 units; indices
        // below 3 give a negative offset that the clamp turns back to the start.
        var posY = content.anchoredPosition.y + space * (selectedIndex - 3);
        // The list scrolls from the start y to the content height less the visible height.
        posY = Mathf.Clamp(posY, content.anchoredPosition.y, content.rect.height - myScrollRect.GetComponent<RectTransform>().rect.height);

        // Only y carries over; x is forced to 0.
        content.anchoredPosition = new Vector3(0, posY, 0); 
    }

    /// <summary>
    /// Moves from endPosition to startPosition, then back again, each pass taking duration seconds.
    /// With the arguments Start passes, that is top (1) to bottom (0) and back to top.
    /// </summary>
    private IEnumerator _AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
    {
        yield return PV.W_P3;

        float t = 0;
        while (t < 1f)
        {
            // Advances t by the share of duration this frame covers. Mathf.Lerp clamps t, so a
            // last step past 1 still lands exactly on the target. A duration of 0 makes t infinite
            // and ends the pass in one frame.
            t += Time.deltaTime / duration;
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(endPosition, startPosition, t);
            yield return null;
        }

        float t2 = 0;
        while (t2 < 1f)
        {
            t2 += Time.deltaTime / duration;
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t2);
            yield return null;
        }
    }

	/// <summary>
	/// Clears every highlight, then turns on only the one for the current mode; a mode outside the
	/// switch leaves all of them off.
	/// </summary>
	public void ShowModeSelected() {
        HideAllModeSelected();

        switch(GameModeManager.CURRENT_GAME_MODE) {
            case GameMode.DOTZY:        selectedDotzy.SetActive(true); break;
            case GameMode.DROPPLE:      selectedDropple.SetActive(true); break;
            case GameMode.DEGREE360:    selectedDegree360.SetActive(true); break;
            case GameMode.NAIL_IT:      selectedNaitIt.SetActive(true); break;
            case GameMode.STAIRWAY:     selectedStairway.SetActive(true); break;
            case GameMode.QUBELY:       selectedQubely.SetActive(true); break;
            case GameMode.RINGLE:       selectedRingle.SetActive(true); break;
            case GameMode.MAD_HEAD:     selectedMadHead.SetActive(true); break;
            case GameMode.TUNNEL:       selectedTunnel.SetActive(true); break;
            case GameMode.DUCKLING:     selectedDuckling.SetActive(true); break;
            case GameMode.BUMBLE_UP:    selectedBumbleUp.SetActive(true); break;
            case GameMode.TICKY_TAP:    selectedTickyTap.SetActive(true); break;
            case GameMode.SWING_DWING:  selectedSwingDwing.SetActive(true); break;
        }
	}

    /// <summary>
    /// Maps the current mode to its list entry, records the entry's sibling index, and starts an
    /// endless yoyo tween that scales it to 0.95 over 0.75 seconds and back. rt stays null for a
    /// mode outside the switch, so this expects one of the listed modes.
    /// </summary>
    public void ShowModeSelectedAnimation() {
        RectTransform rt = null;
        switch(GameModeManager.CURRENT_GAME_MODE) {
            case GameMode.DOTZY:        rt = rectTransformDotzy; break;
            case GameMode.DROPPLE:      rt = rectTransformDropple; break;
            case GameMode.DEGREE360:    rt = rectTransformDegree360; break;
            case GameMode.NAIL_IT:      rt = rectTransformNaitIt; break;
            case GameMode.STAIRWAY:     rt = rectTransformStairway; break;
            case GameMode.QUBELY:       rt = rectTransformQubely; break;
            case GameMode.RINGLE:       rt = rectTransformRingle; break;
            case GameMode.MAD_HEAD:     rt = rectTransformMadHead; break;
            case GameMode.TUNNEL:       rt = rectTransformTunnel; break;
            case GameMode.DUCKLING:     rt = rectTransformDuckling; break;
            case GameMode.BUMBLE_UP:    rt = rectTransformBumbleUp; break;
            case GameMode.TICKY_TAP:    rt = rectTransformTickyTap; break;
            case GameMode.SWING_DWING:  rt = rectTransformSwingDwing; break;
        }

        selectedIndex = rt.GetSiblingIndex();
        rt.DOScale(0.95f, 0.75f).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// Turns off all thirteen highlight objects, so each of these fields needs an assigned object.
    /// </summary>
    private void HideAllModeSelected() {
        selectedDotzy.SetActive(false);
        selectedDropple.SetActive(false);
        selectedDegree360.SetActive(false);
        selectedNaitIt.SetActive(false);
        selectedStairway.SetActive(false);
        selectedQubely.SetActive(false);
        selectedRingle.SetActive(false);
        selectedMadHead.SetActive(false);
        selectedTunnel.SetActive(false);
        selectedDuckling.SetActive(false);
        selectedBumbleUp.SetActive(false);
        selectedTickyTap.SetActive(false);
        selectedSwingDwing.SetActive(false);
    }
}
