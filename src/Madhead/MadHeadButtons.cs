/*
 * Button handlers for the MadHead scene: reload it, switch ObjectManager to Bonus mode, start a
 * revival play, or enter and leave the tutorial.
 */
using UnityEngine;

namespace Madhead {
public class MadHeadButtons : MonoBehaviour {

	public void Back()
	{
		Navigation.LoadScene (Scenes.MadHead);
	}	

	public void PlayBonusRound()
	{
		ObjectManager.Instance.gameMode = GameMode.Bonus;
	}

	public void DoRevival()
	{
		MadHeadManager.takeRevival = true;
		MadHeadManager.Instance.DoPlay ();
		MadHeadManager.Instance.PlayButtonPressed ();
	}

	public void Tutorial()
	{
		GameManager.Tutorial ();
	}

	public void ExitTutorial()
	{
		MadHeadManager.gameStarted = false;
		GameManager.TutorialEnd (Scenes.MadHead);
	}
}
}
