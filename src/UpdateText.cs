/*
 * Drives the in-game HUD from the car it is attached to, reading its own Rigidbody for speed.
 * Start looks up the named text objects once, and Update rewrites speed, timer and collectible
 * counts every frame. Update also toggles the particle objects by speed and ends the game once
 * GameManager.timerTime drops below 1. Collision callbacks fill the damage slider while touching
 * "Plane", track the drop start/end flags in GameManager, and end the game on a "Shark" trigger.
 * State is shared with other scripts through GameManager and the "GameLogic" object.
 */
using UnityEngine;
using UnityEngine.UI;
public class UpdateText : MonoBehaviour {
	public GameObject [] particals ;  
	public Transform dead ;
	public bool isOnce;
	GameObject speedTextObj , timerTextObj,coinsTextObj  ,ringsTextObj , starsTextObj ;
	/// <summary>
	/// Becomes the slider's maximum, so it sets how much contact damage ends the run.
	/// </summary>
	public float damage = 100;
	public GameObject startArrow , endArrow;
	public Slider damageSlider ;
	Text speedText  ,timerText , CoinsText , RingsText , StarsText ;
	GameObject leftSilencer , rightSilencer ;

	bool firstTime ;
	float Ms , Ss;
	// Use this for initialization
	void Start () {

		startArrow.SetActive(true);
		endArrow.SetActive(false);
		// The slider counts damage upward from 0 toward damage.
		damageSlider.maxValue = damage ;
		damageSlider.value = 0  ;
		Ms = 0 ; 
		Ss = 0 ;

		firstTime = true ;

		// Each named object must exist when Start runs; GameObject.Find returns null otherwise and
		// the GetComponent call below throws.
		speedTextObj = GameObject.Find ("SpeedText");
		timerTextObj = GameObject.Find ("TimeText");
		coinsTextObj = GameObject.Find ("CoinsText");
		ringsTextObj = GameObject.Find ("RingsText");
		starsTextObj =GameObject.Find ("StarsText");

		speedText = speedTextObj.GetComponent<Text> ();
		timerText = timerTextObj.GetComponent<Text> ();
		CoinsText = coinsTextObj.GetComponent<Text> ();
		RingsText = ringsTextObj.GetComponent<Text> ();
		StarsText = starsTextObj.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Runs on every frame while the timer stays below 1, not just once.
		if (GameManager.Instance.timerTime < 1) {
			GameObject.Find ("GameLogic").GetComponent<GameLogic> ().OnGameOver ();
		}
		//update car speed

		if (Mathf.Ceil (GetComponent<Rigidbody> ().velocity.magnitude * 3) <= 1) {
			speedText.text = "km:" + 0;
			foreach (GameObject p in particals) {
					p.SetActive (false);
			}
		} else {
			speedText.text = "Km:" + Mathf.Ceil (GetComponent<Rigidbody> ().velocity.magnitude * 3);
			foreach (GameObject p in particals) {
				p.SetActive (true);
			}
		}
		// Shared through GameManager for other scripts.
		GameManager.Instance.speed = Mathf.Ceil (GetComponent<Rigidbody> ().velocity.magnitude * 3);

		// update playing car time
		if (!GameManager.Instance.pauseStatus) {
			Ms = GameManager.Instance.timerTime / 60 ;
			Ss = GameManager.Instance.timerTime % 60 ;
			
			// Pads single-digit seconds, e.g. Ss 7 shows ":07", while Ss 15 (from a timerTime of
			// 75) shows ":15".
			if( Ss > 9)
			{
				timerText.text = ("0")+Ms+":"+Ss ;
			}else {
          			timerText.text = ("0")+Ms+":0"+Ss;
			}
			
			// When minutes are 0, this replaces the text built just above.
			if(Ms == 0 )
			{
				timerText.text = "00:"+Ss;	
			}
		}

		// The number after each slash is the level's target; a level outside 1..10 leaves the
		// three texts unchanged.
		if (Preferences.Instance.Level == 1) {
		    CoinsText.text = GameManager.Instance.coins  +"/3" ;
		    RingsText.text = GameManager.Instance.rings  +"/2" ;
		    StarsText.text = GameManager.Instance.stars  +"/0" ;
		} else if (Preferences.Instance.Level == 2) {
		    CoinsText.text = GameManager.Instance.coins  +"/0" ;
		    RingsText.text = GameManager.Instance.rings  +"/0" ;
		    StarsText.text = GameManager.Instance.stars  +"/0" ;
		} else if (Preferences.Instance.Level == 3) {
		    CoinsText.text = GameManager.Instance.coins  +"/7" ;
		    RingsText.text = GameManager.Instance.rings  +"/6" ;
		    StarsText.text = GameManager.Instance.stars  +"/4" ;
		} else if (Preferences.Instance.Level == 4) {
		    CoinsText.text = GameManager.Instance.coins  +"/8" ;
		    RingsText.text = GameManager.Instance.rings  +"/7" ;
		    StarsText.text = GameManager.Instance.stars  +"/5" ;
		} else if (Preferences.Instance.Level == 5) {
		    CoinsText.text = GameManager.Instance.coins  +"/9" ;
		    RingsText.text = GameManager.Instance.rings  +"/8" ;
		    StarsText.text = GameManager.Instance.stars  +"/6" ;
		} else if (Preferences.Instance.Level == 6) {
		    CoinsText.text = GameManager.Instance.coins  +"/10" ;
		    RingsText.text = GameManager.Instance.rings  +"/9" ;
		    StarsText.text = GameManager.Instance.stars  +"/7" ;
		} else if (Preferences.Instance.Level == 7) {
		    CoinsText.text = GameManager.Instance.coins  +"/11" ;
		    RingsText.text = GameManager.Instance.rings  +"/10" ;
		    StarsText.text = GameManager.Instance.stars  +"/8" ;
		} else if (Preferences.Instance.Level == 8) {
		    CoinsText.text = GameManager.Instance.coins  +"/12" ;
		    RingsText.text = GameManager.Instance.rings  +"/11" ;
		    StarsText.text = GameManager.Instance.stars  +"/9" ;
		} else if (Preferences.Instance.Level == 9) {
		    CoinsText.text = GameManager.Instance.coins  +"/13" ;
		    RingsText.text = GameManager.Instance.rings  +"/12" ;
		    StarsText.text = GameManager.Instance.stars  +"/10" ;
		} else if (Preferences.Instance.Level == 10) {
		    CoinsText.text = GameManager.Instance.coins  +"/14" ;
		    RingsText.text = GameManager.Instance.rings  +"/13" ;
		    StarsText.text = GameManager.Instance.stars  +"/11" ;
		}

	}

	void OnCollisionStay(Collision col)
	{
		if(col.gameObject.tag == "Plane")
		{
			// Added on every physics step of contact; since the slider clamps to maxValue, a
			// damage of 100 needs 500 steps to reach 100.
			damageSlider.value += 0.2f ;
			if(damageSlider.value == 100 && !isOnce)
			{
				// isOnce makes the wreck spawn and game-over message happen only once; the wreck
				// copy is removed after 5 seconds.
				isOnce = true;
				GameObject deadCopy = (GameObject) Instantiate(dead.gameObject , transform.position , transform.rotation);
		    	GameObject.Find ("GameLogic").SendMessage ("gameOver", 0, SendMessageOptions.DontRequireReceiver);
				Destroy(deadCopy , 5)  ;
			}
		}
		// Touching the drop start swaps the start arrow for the end arrow.
		if(col.gameObject.tag == "DropStart")
		{
			GameManager.Instance.isDropStart = true ;
			startArrow.SetActive(false);
			endArrow.SetActive(true);
		}
		// The drop end only counts after the drop start has been touched.
		if(col.gameObject.tag == "DropEnd" && GameManager.Instance.isDropStart)
		{
			GameManager.Instance.isDropEnd = true ;
		}
	}

	void OnTriggerEnter (Collider col)
	{
		
		// Touching a "Shark" trigger ends the game at once, whatever the damage.
		if(col.gameObject.tag == "Shark")
		{
			GameObject.Find ("GameLogic").SendMessage ("OnGameOver", 0, SendMessageOptions.DontRequireReceiver);
		}
	}
}
