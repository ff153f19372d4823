/*
 * Virtual currencies: rubies and three token kinds, with None at zero.
 */
using UnityEngine;

public enum VirtualCurrencyType
{
	None,
	Ruby,
    SpinToken,
    CharacterUnlockToken,
    LevelUnlockToken,
}
