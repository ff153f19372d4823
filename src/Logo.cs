/*
 * Sets a text label to the current game mode's display name, uppercased when setUpperCase is true.
 * When setColor is true it also tints the label with the mode's color.
 */
using UnityEngine;
using UnityEngine.UI;

public class Logo : MonoBehaviour
{
	public Text logo;

	public bool setUpperCase = true;
	public bool setColor     = true;

	private void Start()
	{
		logo.text = GameModeManager.GetGameModeNameForView(setUpperCase);

		if (setColor)
		{
			logo.color = ColorManager.GetCurrentGameModeColor();
		}
	}
}
