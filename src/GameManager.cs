using UnityEngine;

/// <summary>
/// Game state shared by the scenes. It sits on the boot object beside DontDestroye, so it outlives
/// scene loads. It counts the level time down in game time, and each load of the gameplay scene
/// starts the level afresh.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;
	public const int LevelTime = 180;

	public int carColorNumber;
	public GameObject Lifter;
	public bool liferLoad, liftDrop;
	public bool pauseG, overG, winG;
	public int coins, rings, stars;
	public bool isDropStart, isDropEnd;
	public bool left, right;
	public bool pauseStatus, gameoverStatus;
	public int timerTime;
	public float speed;
	float second;

	void Awake ()
	{
		Instance = this;
	}

	void Update ()
	{
		second += Time.deltaTime;
		if (second >= 1)
		{
			second -= 1;
			if (timerTime > 0)
			{
				timerTime--;
			}
		}
	}

	void OnLevelWasLoaded (int level)
	{
		if (level != 1)
		{
			return;
		}
		timerTime = LevelTime;
		second = 0;
		coins = rings = stars = 0;
		isDropStart = isDropEnd = false;
		pauseStatus = gameoverStatus = false;
	}
}
