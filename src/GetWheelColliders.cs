/*
 * Detects when all four wheel colliders lose ground contact, then slows and starts a stunt
 * animation and hides the particle objects, showing them again once any wheel touches down. The
 * wheels are looked up by name one second after Start, and FixedUpdate does nothing until then.
 */
using UnityEngine;

public class GetWheelColliders : MonoBehaviour {
	
	public GameObject[] Particals;
	public GameObject WomanStunt;
	
	GameObject wheel1, wheel2, wheel3, wheel4;
	WheelHit hit;
	/// <summary>
	/// inSpace arms the takeoff branch and is set again on landing, so the stunt starts once per
	/// jump.
	/// </summary>
	bool wheelColliderFind, inSpace, soundDrop;

	void Start () {
		soundDrop = false;
		wheelColliderFind = false;
		inSpace = true;
		Invoke("GetWheel", 1);
	}
	
	void GetWheel() {
		wheel1 = GameObject.Find("DiscBrakeFL Collider");
		wheel2 = GameObject.Find("DiscBrakeFR Collider");
		wheel3 = GameObject.Find("DiscBrakeRL Collider");
		wheel4 = GameObject.Find("DiscBrakeRR Collider");
		wheelColliderFind = true;
	}
	
	void FixedUpdate () {
		if(wheelColliderFind) {
			// Airborne only when no wheel reports a ground hit; the chain stops at the first
			// grounded wheel.
			bool inAir = !wheel1.GetComponent<WheelCollider>().GetGroundHit(out hit) && 
			   !wheel2.GetComponent<WheelCollider>().GetGroundHit(out hit) && 
			   !wheel3.GetComponent<WheelCollider>().GetGroundHit(out hit) && 
			   !wheel4.GetComponent<WheelCollider>().GetGroundHit(out hit);
			if(inSpace && inAir) {
				soundDrop = true;
				inSpace = false;
				WomanStunt.animation["Stunt"].speed = 0.2f;
				if (!WomanStunt.animation.IsPlaying("Stunt"))
		            WomanStunt.animation.Play("Stunt");
				
				foreach(GameObject Go in Particals) {
					Go.SetActive(false);
				}
			}
			else if(!inAir) {
				inSpace = true;
				foreach(GameObject Go in Particals) {
					Go.SetActive(true);
				}
			}
		}		
	}
}
