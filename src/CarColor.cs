/*
 * Runs the car colour selection screen, where the arrow buttons step through three body textures
 * and CarPaint applies or buys the chosen one before loading scene 1. The first texture is free,
 * and the other two cost 2000 and 3000 from the "currency" pref. A colour counts as owned once its
 * pref ("color2" or "color3") holds 5. Owning a colour hides its price panel and stops it being
 * charged again. The chosen colour is passed on through GameManager.carColorNumber.
 */
using UnityEngine;


 public class CarColor :  MonoBehaviour
{
	/// <summary>
	/// Guards every scene load in CarPaint, PlayBtn and BackButton, which only load while it is
	/// false.
	/// </summary>
	bool Loadinglevel ;
	GameObject speedTextObj ;
	public GameObject NotMoney ;
	public GameObject body ;
	public Texture[] textures ;
	public GameObject[] spec ;
	public GameObject[] colorPrice ;
		int  isFirstTime ;
	/// <summary>
	/// Index into textures for the shown body texture, kept in 0..2 by ChangeTexture; 1 and 2 map
	/// to spec/colorPrice index 0 and 1.
	/// </summary>
	int tex ;
		 void Start ()
		{
			NotMoney.SetActive(false);
			tex = 0 ;

			if(tex == 0)
			{
				spec[0].SetActive(false);
				spec[1].SetActive(false);
				colorPrice[0].SetActive (false) ;
				colorPrice[1].SetActive (false) ;
			}

		// A missing key reads as 0, so this runs once and seeds both colours to 1, meaning not
		// owned.
		isFirstTime = PlayerPrefs.GetInt ("FirstTime");
		if (isFirstTime == 0) {
			PlayerPrefs.SetInt ("FirstTime", 2);
			PlayerPrefs.SetInt ("color2", 1);
			PlayerPrefs.SetInt ("color3", 1);
		}
		if (PlayerPrefs.GetInt ("color2") == 5) {
			colorPrice[0].SetActive (false) ;
		}
		if (PlayerPrefs.GetInt ("color3") == 5) {
			colorPrice[1].SetActive (false) ;
		}
		GameManager.Instance.carColorNumber = 1;
		speedTextObj = GameObject.Find ("SpeedText");
		ConsoliAds.Instance.LogScreen ("ColorSelection");
		 }
		
		// Update is called once per frame
		 void Update ()
		{
			if (Input.GetKey (KeyCode.Escape)) {
				Application.LoadLevel (0);
			}
			// Rechecked every frame because ChangeTexture turns the price panel back on when its
			// colour is shown, even after purchase.
			if (PlayerPrefs.GetInt ("color2") == 5) {
			colorPrice[0].SetActive (false) ;
			}
		if (PlayerPrefs.GetInt ("color3") == 5) {
			colorPrice[1].SetActive (false) ;
			}
	
		}

	public void ChangeTexture(int val)
	{
		
		// val 2 steps forward and val 1 steps back, clamped to 0..2; for example, tex 2 with val 2
		// changes nothing.
		if(val == 2 && tex < 2)
		{
			tex++ ;
			body.renderer.material.SetTexture(0 , textures[tex]);

		} 
		if(val == 1 && tex > 0) 
		{
			tex-- ;
			body.renderer.material.SetTexture(0 , textures[tex]);
		}
		
		
		if(tex == 0)
			{
				spec[0].SetActive(false);
				spec[1].SetActive(false);
				colorPrice[0].SetActive (false) ;
				colorPrice[1].SetActive (false) ;
			}
			else if(tex == 1)
			{
				spec[0].SetActive(true);
				spec[1].SetActive(false);
				colorPrice[0].SetActive (true) ;
				colorPrice[1].SetActive (false) ;
			}
			else if(tex == 2)
			{
				spec[0].SetActive(false);
				spec[1].SetActive(true);
				colorPrice[0].SetActive (false) ;
				colorPrice[1].SetActive (true) ;
			}
	}

	public void CarPaint()
	{
		if (!Loadinglevel) {
			if (tex == 0) {
				GameManager.Instance.carColorNumber = 1;
				Application.LoadLevel (1);
			} else if (tex == 1) {
				// Allowed when the balance covers the price or the colour is already owned; only
				// an unowned colour is charged, e.g. currency 2500 becomes 500.
				if (PlayerPrefs.GetInt ("currency") >= 2000 || PlayerPrefs.GetInt ("color2" ) == 5 ) {
					if (PlayerPrefs.GetInt ("color2" ) != 5 ) {
					PlayerPrefs.SetInt ("currency", (PlayerPrefs.GetInt ("currency") - 2000));
					colorPrice[0].SetActive (false) ;
					}
					GameManager.Instance.carColorNumber = 2;
					PlayerPrefs.SetInt ("color2", 5);
					Application.LoadLevel (1);
				} else {
					// Shows the not-enough-money notice and hides it after one second through
					// warning.
					NotMoney.SetActive(true);
					Invoke ("warning", 1);
				}
			} else if (tex == 2) {
				if (PlayerPrefs.GetInt ("currency") >= 3000 || PlayerPrefs.GetInt ("color3" ) == 5 ) {
					if (PlayerPrefs.GetInt ("color3" ) != 5 ) {
					PlayerPrefs.SetInt ("currency", (PlayerPrefs.GetInt ("currency") - 3000));
					colorPrice[1].SetActive (false) ;
					}
					GameManager.Instance.carColorNumber = 3;
					PlayerPrefs.SetInt ("color3", 5);
					Application.LoadLevel (1);
				} else {
					NotMoney.SetActive(true);
					Invoke ("warning", 1);
				}
			}
		}
	}
	
	public void PlayBtn()
	{
		if (!Loadinglevel) {
			Application.LoadLevel (1);
		}
	}
	
	public void BackButton()
	{
		if(!Loadinglevel)
		{
			Application.LoadLevel (0);
		}
	}

	/// <summary>
	/// Called by name through Invoke from CarPaint.
	/// </summary>
	public void warning ()
	{
		NotMoney.SetActive(false);
	}
	
	
}
