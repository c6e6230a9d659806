using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs: the chosen level, the highest unlocked level (both 1
/// on a first launch) and the rate-us counters. Reward is set when a rewarded video was watched.
/// </summary>
public class Preferences
{
	public static readonly Preferences Instance = new Preferences ();
	public bool Reward;

	public int Level
	{
		get { return PlayerPrefs.GetInt ("Level", 1); }
		set { PlayerPrefs.SetInt ("Level", value); }
	}

	public int LevelUnlock
	{
		get { return PlayerPrefs.GetInt ("LevelUnlock", 1); }
		set { PlayerPrefs.SetInt ("LevelUnlock", value); }
	}

	public int RateUs
	{
		get { return PlayerPrefs.GetInt ("RateUs"); }
		set { PlayerPrefs.SetInt ("RateUs", value); }
	}

	public int isRate
	{
		get { return PlayerPrefs.GetInt ("isRate"); }
		set { PlayerPrefs.SetInt ("isRate", value); }
	}
}
