/*
 * Drives the main menu panels. Start resets time and audio, decides from stored counters whether
 * to show the rate-us dialog, and shows ads unless they have been removed. The button handlers
 * switch between the menu, level selection, help, exit and rating. A chosen level is stored in
 * Preferences before the colour selection scene loads.
 */
using UnityEngine;

public class MainMenuUI : MonoBehaviour {
	
	public GameObject mainMenu;
	public GameObject levelSelection;
	public GameObject exitDial;
	public GameObject rateUsDial;
    public GameObject HelpScreen;
    private bool isMainMenuEnable;
	
	void Start()
	{
		mainMenu.SetActive (true);
		levelSelection.SetActive (false);
		exitDial.SetActive (false);
		rateUsDial.SetActive (false);
        HelpScreen.SetActive(false);
        isMainMenuEnable = true;

        Time.timeScale = 1f;
        AudioListener.pause = false;

		// RateUs counts menu visits and is incremented at the end of Start. On the first visit (0)
		// the dialog stays hidden. Once the player has rated (isRate 1) it returns only on visits
		// that are multiples of 7, such as 7 and 14; otherwise it shows on every later visit.
		if (Preferences.Instance.RateUs == 0)
		{
			rateUsDial.SetActive (false);
		} 
		else 
		{
			if (Preferences.Instance.isRate == 1) 
			{
				if (Preferences.Instance.RateUs % 7 == 0) 
				{
					rateUsDial.SetActive (true);
					isMainMenuEnable = false;
				} 
				else 
				{
					rateUsDial.SetActive (false);
				}
			} 
			else 
			{
				rateUsDial.SetActive (true);
				isMainMenuEnable = false;
			}
		}
		// The banner is hidden first, so it shows again only when ads have not been removed.
		ConsoliAds.Instance.HideBanner ();
		if (!PlayerPrefsX.GetBool("jetski_unlock_remove_ads")) 
		{
			ConsoliAds.Instance.ShowBanner ();
			ConsoliAds.Instance.ShowAd (0);
		}
		ConsoliAds.Instance.LogScreen ("Main Menu");
		Preferences.Instance.RateUs++;
	}
	
	void Update()
	{
		// GetKey is true on every frame the key is held, so the exit dialog is reopened each frame
		// until Escape is released.
		if(Input.GetKey(KeyCode.Escape))
		{
			exitDial.SetActive (true);
			isMainMenuEnable = false;
		}
	} 
	
	public void Play()
	{
		mainMenu.SetActive (false);
		levelSelection.SetActive (true);
		if (!PlayerPrefsX.GetBool ("jetski_unlock_remove_ads")) 
		{
			ConsoliAds.Instance.ShowAd (1);
		}
	}	
	
	public void MoreFun()
	{
		Application.OpenURL (ConsoliAds.Instance.MoreFunURL());
	}
	
	public void RateUs()
	{
		// Marks the player as having rated, which limits the startup dialog to every seventh
		// visit.
		Preferences.Instance.isRate = 1;
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
	}

	public void Help()
	{
		HelpScreen.SetActive (true);
	}

	public void CloseHelp()
	{
		HelpScreen.SetActive (false);
		isMainMenuEnable = true;
	}
	
	public void Exit()
	{
		exitDial.SetActive (true);
	}

	// The level buttons pass their level; only a level up to LevelUnlock opens colour selection.
	public void SelectLevel(int level)
	{
		if (level <= Preferences.Instance.LevelUnlock)
		{
			Preferences.Instance.Level = level;
			Application.LoadLevel ("ColorSelection");
		}
	}

	public void CloseLevelSelection()
	{
		mainMenu.SetActive (true);
		levelSelection.SetActive (false);
		if (!PlayerPrefsX.GetBool ("jetski_unlock_remove_ads")) 
		{
			ConsoliAds.Instance.ShowAd (0);
		}
	}
	
	public void NoExit()
	{
		exitDial.SetActive (false);
		isMainMenuEnable = true;
	}
	public void YesExit()
	{
		Application.Quit();
	}
	
	public void RateUsNow()
	{
		Preferences.Instance.isRate = 1;
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
		rateUsDial.SetActive (false);
		isMainMenuEnable = true;
	}
	
	public void RateUsLater()
	{
		rateUsDial.SetActive (false);
		isMainMenuEnable = true;
	}
	
	public void RemoveAds()
	{
		GSF_InAppController.Instance.BuyInAppProduct (0);
	}
	
	public void Restore()
	{
		GSF_InAppController.Instance.RestorePurchases ();
	}
	
	public void Open()
	{
		Debug.Log ("Inside Open");
		gameObject.GetComponent<Animator> ().Play ("MainMenu 1");
	}
	
	public void Close()
	{
		gameObject.GetComponent<Animator> ().Play ("MainMenu 2");
	}
	
}
