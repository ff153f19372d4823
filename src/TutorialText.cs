/*
 * Sets the tutorial label once, in Start, from the localized "tutorial" key.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialText : MonoBehaviour
{
	public Text tutorial;

	private void Start()
	{
		tutorial.text = Localize.Instance.GetTextValue("tutorial");
	}
}
