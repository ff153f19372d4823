/*
 * Drives a language-picker screen in which each button object's name is a language key. Clicking a
 * button switches Localize to that language, refreshes the title and recolours the buttons. Start
 * caches each button's background Image, flag Transform and label Text from its first three
 * children into languagesInfos. It then marks the current language and starts a staggered flag
 * spin that repeats every five seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Per-button references that SetInfos fills at runtime, so values set in the Inspector are
/// overwritten on Start.
/// </summary>
[System.Serializable]
public class LanguageInfo
{
	public GameObject languageTransforms;
	public Image buttonBGTransforms;
	public Transform flagsTransforms;
	public Text buttonTextTransforms;
}

public class LanguagePage : MonoBehaviour
{
	public Text languageTitle;
	/// <summary>
	/// Each entry's name must equal a language key such as English, and its first three children
	/// must be the background Image, the flag and the label Text, in that order.
	/// </summary>
	public GameObject[] languages;
	public LanguageInfo[] languagesInfos;

	public Color selectedButtonColor = new Color(0.56f, 0.28f, 1.0f, 1.0f);
	public Color deSelectedButtonColor = new Color(0.29f, 0.297f, 0.297f, 1.0f);

	public Color selectedTextColor = new Color(1f, 1f, 1f, 1f);
	public Color deSelectedTextColor = new Color(1f, 1f, 1f, 1f);

	/// <summary>
	/// Copy of languages.Length taken in Start; SelectAndDeselect and the spin loop use it to index
	/// languagesInfos.
	/// </summary>
	int languagesLength;
	float delayCount;

	public ScrollRect myScrollRect;

	private void Start()
	{
		languagesLength = languages.Length;
		SetInfos();
	}

	void SetInfos()
	{
		// languagesInfos must hold at least as many entries as languages, or indexing throws.
		for (int i = 0; i < languages.Length; i++)
		{
			languagesInfos[i].languageTransforms = languages[i].gameObject;
			languagesInfos[i].buttonBGTransforms = languages[i].transform.GetChild(0).gameObject.GetComponent<Image>();
			languagesInfos[i].flagsTransforms = languages[i].transform.GetChild(1).gameObject.GetComponent<Transform>();
			languagesInfos[i].buttonTextTransforms = languages[i].transform.GetChild(2).gameObject.GetComponent<Text>();
		}
		SelectAndDeselect(Localize.currentLanguage);

		ShowButtonIconRotateEffect();
	}

	void SelectAndDeselect(string selectedButtonName)
	{
		for (int i = 0; i < languagesLength; i++)
		{
			// Example: with currentLanguage "German", only the button object named German gets the
			// selected colours, and every other button gets the deselected ones.
			if (selectedButtonName == languagesInfos[i].languageTransforms.name)
			{
				languagesInfos[i].buttonBGTransforms.color = selectedButtonColor;
				languagesInfos[i].buttonTextTransforms.color = selectedTextColor;
			}
			else
			{
				languagesInfos[i].buttonBGTransforms.color = deSelectedButtonColor;
				languagesInfos[i].buttonTextTransforms.color = deSelectedTextColor;
			}
		}
	}

	void ShowButtonIconRotateEffect()
	{
		// Reset so each round starts from zero delay; with four buttons the spins start at 0, 0.1,
		// 0.2 and 0.3 seconds, and each spin lasts 0.3 seconds.
		delayCount = 0;
		for (int i = 0; i < languagesLength; i++)
		{
			languagesInfos[i].flagsTransforms.DOLocalRotate(PV.V_0_0_360, 0.3f, RotateMode.LocalAxisAdd).SetDelay(delayCount);
			delayCount += 0.1f;
		}

		// Re-schedules itself by method name every five seconds, so renaming the method stops the
		// repeat without any compile error.
		Invoke("ShowButtonIconRotateEffect", 5f);
    }

	public void ChangeLanguage(GameObject button)
	{
		// The button's GameObject name is passed as the language key, and Localize also uses that
		// key as the resource name under Languages/.
		Localize.Instance.ChangeLanguage(button.name);
		languageTitle.text = Localize.Instance.GetTextValue("language");
		SelectAndDeselect(button.name);
	}

	/// <summary>
	/// Waits PV.W_1, then scrolls from endPosition to startPosition and back again, each leg taking
	/// duration seconds. t grows by deltaTime/duration each frame, so with duration 2 at 60 frames
	/// per second each leg takes about 120 frames. Lerp clamps the small overshoot past 1 on the
	/// last frame.
	/// </summary>
	IEnumerator _AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
	{
		yield return PV.W_1;

		float t0 = 0f;

		while (t0 < 1.0f)
		{
			t0 += Time.deltaTime / duration;
			scrollRect.verticalNormalizedPosition = Mathf.Lerp(endPosition, startPosition, t0);
			yield return null;
		}

		float t1 = 0f;

		while (t1 < 1.0f)
		{
			t1 += Time.deltaTime / duration;
			scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t1);
			yield return null;
		}
	}
}
