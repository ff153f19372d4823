/*
 * Stores bools in PlayerPrefs as ints, 1 for true and 0 otherwise.
 */
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetBool(string name, bool booleanValue)
	{
		PlayerPrefs.SetInt(name, (!booleanValue) ? 0 : 1);
	}

	/// <summary>
	/// A missing key reads as 0, so false, as does any stored value other than 1.
	/// </summary>
	public static bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}

	public static bool GetBool(string name, bool defaultValue)
	{
		if (PlayerPrefs.HasKey(name))
		{
			return PlayerPrefsX.GetBool(name);
		}
		return defaultValue;
	}
}
