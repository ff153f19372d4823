/*
 * Rate-prompt occasions: first, second, third, menu and gift, with None at zero.
 */
using UnityEngine;

public enum RateType
{
	None,
	FirstRate,
	SecondRate,
	ThirdRate,
	MenuRate,
    GiftRate
}
