// Stand-in for the ConsoliAds ad service: it shows no ad and prints each call on a line. A watched
// rewarded video is reported by the host (the example's "reward" command).
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds ();
	public string moreFunURL = "https://example.com/more-fun";
	public string rateUsURL = "https://example.com/rate-us";

	public void ShowAd (int sceneIndex)
	{
		Debug.Log ("ConsoliAds ShowAd " + sceneIndex);
	}

	public void ShowBanner ()
	{
		Debug.Log ("ConsoliAds ShowBanner");
	}

	public void HideBanner ()
	{
		Debug.Log ("ConsoliAds HideBanner");
	}

	public void LogScreen (string screen)
	{
		Debug.Log ("ConsoliAds LogScreen " + screen);
	}

	public void LogEvent (string category, string action, string label, long value)
	{
		Debug.Log ("ConsoliAds LogEvent " + category + " " + action + " " + label + " " + value);
	}

	public string MoreFunURL ()
	{
		return moreFunURL;
	}

	public string RateUsURL ()
	{
		return rateUsURL;
	}
}
