/*
 * Sets the shared GameManager's liftDrop flag when this object hits anything tagged ground or
 * buildings while the lift is unloaded and the Lifter is at local height 2.8 or more.
 */
using UnityEngine;

public class CheckForkLiftUp : MonoBehaviour {

	void Start () {
	
		// Collisions read this cached Lifter's height, so an object named Lifter must exist when
		// Start runs.
		GameManager.Instance.Lifter = GameObject.Find("Lifter");
	}
	
	void OnCollisionEnter (Collision collision){
		
		if(collision.gameObject.tag=="ground" && !GameManager.Instance.liferLoad) {
			if(GameManager.Instance.Lifter.transform.localPosition.y >= 2.8f) {
				Debug.Log ("Hit With Ground //Do Something");
				GameManager.Instance.liftDrop = true;
			}
		}
		
		if(collision.gameObject.tag=="buildings" && !GameManager.Instance.liferLoad) {
			if(GameManager.Instance.Lifter.transform.localPosition.y >= 2.8f) {
				GameManager.Instance.liftDrop = true;
			}
		}
	}
}
