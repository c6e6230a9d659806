using UnityEngine;

public class AlwaysAnimate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Called every frame so the clip is played again whenever it stops.
		animation.Play("Stunt");
	}
}
