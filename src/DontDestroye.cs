using UnityEngine;

public class DontDestroye : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Must run before the scene load, or this object is destroyed along with the old scene.
		DontDestroyOnLoad (this.gameObject);
		Application.LoadLevel ("MainMenu");
	}
	

}
