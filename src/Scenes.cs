/*
 * Scene identifiers; the game scenes follow the GameMode order three places later, so Dotzy is 3
 * here and DOTZY is 0 there.
 */
using UnityEngine;

public enum Scenes
{
	Menu,
	GameMode,
    FortuneWheel,
	Dotzy,
	Dropple,
	Degree360,
	NailIt,
	Stairway,
	Qubely,
	Ringle,
	MadHead,
	Tunnel,
    Duckling,
	BumbleUp,
	TickyTap,
	SwingDwing
}
