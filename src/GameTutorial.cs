using UnityEngine;

/// <summary>
/// The level-1 tutorial: one panel a step, in PlayerControll's order (race, back, brake, left,
/// right). The call for the panel that is showing hides it and shows the next; a call for a panel
/// that isn't showing does nothing. After the last step the tutorial is done.
/// </summary>
public class GameTutorial : MonoBehaviour
{
	public GameObject[] panels;
	int step;

	void Start ()
	{
		foreach (GameObject panel in panels)
		{
			panel.SetActive (false);
		}
		panels[0].SetActive (true);
	}

	public void RacePanel () { Next (0); }
	public void BackPanel () { Next (1); }
	public void BreakPanel () { Next (2); }
	public void LeftPanel () { Next (3); }
	public void RightPanel () { Next (4); }

	void Next (int panel)
	{
		if (panel != step)
		{
			return;
		}
		panels[step].SetActive (false);
		step++;
		if (step < panels.Length)
		{
			panels[step].SetActive (true);
		}
	}
}
