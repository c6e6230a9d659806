/*
 * Activates the level object, spawn point and storyboard for Preferences.Instance.Level. That
 * value is a 1-based index into the parallel Levels, playerSpown and storyBoard collections. Time
 * is held at 0 until closeObjective dismisses the storyboard.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class LevelManager : MonoBehaviour {

	public List<GameObject> Levels = new List<GameObject>();
	public GameObject[] storyBoard;
	public Transform[] playerSpown;
	public Transform player;

	// Use this for initialization
	void Start () 
	{	
		if (Preferences.Instance.Level <= Levels.Count) 
		{
			Levels [Preferences.Instance.Level - 1].gameObject.SetActive (true);
			player.transform.position = playerSpown [Preferences.Instance.Level-1].transform.position;
			storyBoard [Preferences.Instance.Level - 1].SetActive (true);
			// Time stays frozen while the storyboard shows, and closeObjective sets it back to 1.
			Time.timeScale = 0;
		} 
		else 
		{
			// A level past the end of the list falls back to the last level object, without a
			// storyboard or a player move.
			Levels [Levels.Count - 1].gameObject.SetActive (true);
		}
	}

	private IEnumerator CloseObjective()
	{
		yield return new WaitForSeconds (2.0f);
		Time.timeScale = 0;
		storyBoard[Preferences.Instance.Level - 1].SetActive (false);
	}

	public void closeObjective()
	{
		StopAllCoroutines ();
		storyBoard[Preferences.Instance.Level - 1].SetActive (false);
		Time.timeScale = 1;
	}
	public void showStory()
	{
		storyBoard[Preferences.Instance.Level - 1].SetActive (true);
	}
}
