/*
 * Runs one gameplay scene. Start resets time, audio and the dialogs, and Update checks each frame
 * for a reward revive and for the current level's win condition. Win, game over and pause each
 * show their dialog at once, then start OnLateGamePause, which after a delay freezes
 * Time.timeScale, pauses audio and may show an ad. OnGameResume cancels any pending freeze with
 * StopAllCoroutines, so it only undoes dialogs that were opened before it runs. State is shared
 * through the GameManager and Preferences singletons, which other scripts also read and write.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameLogic : MonoBehaviour {

    public GameObject pausedDial;
    public GameObject GameOverDial;
	public GameObject LevelCompleteDial;
    public GameObject nxtBtn;
    public GameObject timeBaar;
	public Transform playerRespown;
	public GameObject player;

	public GameObject level2SaveWomen;
	public GameObject level2UnSaveWomen;

	private bool flagGameOver;


	// Use this for initialization
	void Start () {
		// Time.timeScale survives a scene reload, so without this a replay after OnLateGamePause
		// froze time would start frozen.
		Time.timeScale = 1.0f;
        pausedDial.SetActive(false);
		GameOverDial.SetActive(false);
		LevelCompleteDial .SetActive(false);
		level2SaveWomen.SetActive(false);
		level2UnSaveWomen.SetActive(true);
        AudioListener.pause = false;
        timeBaar.SetActive(true);
		ConsoliAds.Instance.HideBanner ();
	}
	
	// Update is called once per frame
	void Update () {
		// The reward branch runs once per reward, because OnGameResume clears
		// Preferences.Instance.Reward and the next frame skips it. It revives the player by
		// zeroing the damage slider and moving them back to playerRespown.
		if (Preferences.Instance.Reward)
		{
			player.GetComponent<UpdateText>().damageSlider.value = 0;
			player.GetComponent<UpdateText>().isOnce = false;
			// Resume Game Play
			OnGameResume();
			//Deactivating Game Over Banner
			GameOverDial.SetActive(false);
			// Time Bar Active
			timeBaar.SetActive(true);
			player.SetActive (true);
			player.transform.position = playerRespown.transform.position;
		}

		// Completion is polled every frame, but OnLevelComplete returns early once
		// LevelCompleteDial is active, so a condition that stays true completes the level only
		// once. The counts must match exactly: level 3, for example, needs 7 coins, 6 rings and 4
		// stars.
		switch (Preferences.Instance.Level) 
		{
		case 1:
			if (GameManager.Instance.coins == 3 && GameManager.Instance.rings == 2 && GameManager.Instance.stars == 0) 
			{
				OnLevelComplete ();
			}
			break;
		case 2:
			// Level 2 swaps the women objects as soon as the drop starts, and it completes only
			// after the drop also ends.
			if (GameManager.Instance.isDropStart) 
			{
				level2SaveWomen.SetActive(true);
				level2UnSaveWomen.SetActive(false);
				if (GameManager.Instance.isDropEnd) 
				{
					OnLevelComplete ();
				}
			}
			break;
		case 3:
			if (GameManager.Instance.coins == 7 && GameManager.Instance.rings == 6 && GameManager.Instance.stars == 4) 
			{
				OnLevelComplete ();
			}

			break;
		case 4:
			if (GameManager.Instance.coins == 8 && GameManager.Instance.rings == 7 && GameManager.Instance.stars == 5) 
			{
				OnLevelComplete ();
			}

			break;
		case 5:
			if (GameManager.Instance.coins == 9 && GameManager.Instance.rings == 8 && GameManager.Instance.stars == 6) 
			{
				OnLevelComplete ();
			}
			break;
		case 6:
			if (GameManager.Instance.coins == 10 && GameManager.Instance.rings == 9 && GameManager.Instance.stars == 7) 
			{
				OnLevelComplete ();
			}

			break;
		}
	}

	private IEnumerator LateLevelComplete()
	{
		yield return new WaitForSeconds (3.0f);
		OnLevelComplete ();
	}


    public void OnGamePause()
    {
        pausedDial.SetActive(true);
        GameManager.Instance.pauseStatus = true;
        GameManager.Instance.pauseG = true;
        // The pause dialog shows at once, and time freezes one second later.
        StartCoroutine(OnLateGamePause(1,2));
    }

    public void OnGameOver()
    {
		// This guard keeps repeated calls from restarting the 20 second freeze and ad.
		if (GameOverDial.activeSelf)
		{
			return;
		}
		flagGameOver = true;
		GameManager.Instance.gameoverStatus = true;
		GameManager.Instance.overG = true;
        GameOverDial.SetActive(true);
		timeBaar.SetActive (false);
		StartCoroutine(OnLateGamePause(20,2));
    }

    public void OnLevelComplete()
    {
		// The drop flags are cleared before the guard, so every call resets them, repeated calls
		// included.
		GameManager.Instance.isDropStart = false;
		GameManager.Instance.isDropEnd = false;
		if (LevelCompleteDial.activeSelf)
		{
			return;
		}
        if (Preferences.Instance.Level == 6)
        {
            nxtBtn.SetActive(false);
        }

		// Only finishing the highest unlocked level opens the next one, up to level 6. With Level
		// 3 and LevelUnlock 3, LevelUnlock becomes 4, while replaying level 2 leaves it unchanged.
		if( Preferences.Instance.Level == Preferences.Instance.LevelUnlock && Preferences.Instance.Level < 6 ) 
		{
			Preferences.Instance.LevelUnlock++;
		}
        GameManager.Instance.winG = true;
        LevelCompleteDial.SetActive(true);
        StartCoroutine(OnLateGamePause(2,2));
    }

    public void OnGameResume()
    {
        Debug.Log("On Game Resume Called !");
		Preferences.Instance .Reward = false;
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
        // This stops any pending OnLateGamePause or Over coroutine, so time and audio are not
        // frozen again after the game resumes.
        StopAllCoroutines();
        pausedDial.SetActive(false);
        Time.timeScale = 1.0f;
        AudioListener.pause = false;     
    }

    public void OnGameReplay()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnNextLevel()
    {
		// The same scene reloads, and LevelManager.Start reads the new Level to activate that
		// level's objects.
		Preferences.Instance.Level = Preferences.Instance.Level + 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void MainMenu()
    {
        Application.LoadLevel("MainMenu");
    }

    private IEnumerator OnLateGamePause(int t ,int sequence)
    {
        // WaitForSeconds counts scaled time, and timeScale drops to 0 only after this wait, so t
        // elapses at normal speed.
        yield return new WaitForSeconds(t);
        Time.timeScale = 0;
        AudioListener.pause = true;
		// Ads are skipped once the remove-ads flag is stored as true.
		if( !PlayerPrefsX.GetBool("jetski_unlock_remove_ads") )
		{
        	ConsoliAds.Instance.ShowAd(sequence);
		}
    }

	public void WatchVideo()
	{
		Debug.Log ("Watch Video Called");
		ConsoliAds.Instance.ShowAd (3);
	}

	private void gameOver()
	{
		// Hides the player, then calls OnGameOver after two seconds.
		player.SetActive (false);
		StartCoroutine(Over());
	}

	private IEnumerator Over()
	{
		yield return new WaitForSeconds (2.0f);
		OnGameOver ();
	}
}
