/*
 * Reshapes a UI Text's content once, when the component starts, for right-to-left display.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightToLeftTextFixer : MonoBehaviour
{
	public Text text;

	private void Reset()
	{
		text = GetComponent<Text>();
	}

	private void Start()
	{
		text.text = ArabicSupport.ArabicFixer.Fix(text.text);
	}
}
