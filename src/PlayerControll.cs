/*
 * Receives on-screen button presses and releases and turns them into driving flags for other
 * scripts to read. These cover accelerating, braking, forward or reverse drive, and left and right
 * steering, which is mirrored into GameManager. On level 1 several of the handlers also advance
 * the tutorial panels.
 */
using UnityEngine;
public class PlayerControll : MonoBehaviour
{
	public bool isAccelEnabled;
	public bool isBreakEnabled;
	public bool isDriveEnabled;
	private bool pressedLeft  = false;
	private bool pressedRight = false;
	public GameObject Level1Tutorial;
	
	public void AccelDown()
	{
		if (Preferences.Instance.Level == 1) 
		{
			Level1Tutorial.GetComponent<GameTutorial>().RacePanel();
		}
		// isDriveEnabled picks the direction while isAccelEnabled applies power: accelerating sets
		// both true, and reversing sets drive to false.
		isDriveEnabled = true;
		isAccelEnabled = true;
	}
	public void AccelUp()
	{
		if (Preferences.Instance.Level == 1) 
		{
			Level1Tutorial.GetComponent<GameTutorial>().RacePanel();
		}
		isAccelEnabled = false;
	}
	public void ReverseDown()
	{
		isDriveEnabled = false;
		isAccelEnabled = true;
	}
	public void ReverseUp()
	{
		if (Preferences.Instance.Level == 1) 
		{
			Level1Tutorial.GetComponent<GameTutorial>().BackPanel();
		}
		isAccelEnabled = false;
	}
	public void BreakDown()
	{
		// Braking cannot start while the game is paused or over, though releasing the button still
		// clears it.
		if(!isGamePaused())
		{
			isBreakEnabled = true;
		}
	}
	public void BreakUp()
	{
		if (Preferences.Instance.Level == 1) 
		{
			Level1Tutorial.GetComponent<GameTutorial>().BreakPanel();
		}

		isBreakEnabled = false;
	}
	public void DriveBack()
	{
		isDriveEnabled = false;
	}
	
	public void left()
	{
		GameManager.Instance.left = true;
		pressedLeft  = true;
	}
	public void leftup()
	{
		if (Preferences.Instance.Level == 1) 
		{
			Level1Tutorial.GetComponent<GameTutorial>().LeftPanel();
		}
		pressedLeft  = false;
		GameManager.Instance.left = false;
	}
	public void right()
	{
		GameManager.Instance.right = true;
		pressedRight = true;
	}
	public void rightup()
	{
		if (Preferences.Instance.Level == 1) 
		{
			Level1Tutorial.GetComponent<GameTutorial>().RightPanel();
		}
		pressedRight = false;
		GameManager.Instance.right = false;
	}
	private bool isGamePaused()
	{
		// Returns true when either the pause status or the game over status is set in GameManager.
		if(GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus)
		{
			return true;
		}
		return false;
	}
}
