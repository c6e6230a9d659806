// Stand-in for the PlayerPrefsX plug-in: a bool kept in PlayerPrefs as 1 or 0.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool (string name)
	{
		return PlayerPrefs.GetInt (name) == 1;
	}
}
