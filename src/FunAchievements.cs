/*
 * Collects pickups: a trigger named coin, ring or star adds one to the matching GameManager
 * counter, hides the trigger's parent object and plays the sound on a scene object found by name.
 */
using UnityEngine;

public class FunAchievements : MonoBehaviour {
	
	void OnTriggerEnter (Collider trigger) {
		if (trigger.gameObject.name == "coin") {
			GameManager.Instance.coins = GameManager.Instance.coins + 1;
			// Deactivating the parent hides the whole pickup and its collider, so it cannot be
			// counted twice.
			trigger.transform.parent.gameObject.SetActive(false);
			GameObject.Find("CoinSN").audio.Play();
		}
		else if (trigger.gameObject.name == "ring") {
			GameManager.Instance.rings = GameManager.Instance.rings + 1;
			trigger.transform.parent.gameObject.SetActive(false);
			GameObject.Find("RingSN").audio.Play();
		}
		else if (trigger.gameObject.name == "star") {
			GameManager.Instance.stars = GameManager.Instance.stars + 1;
			trigger.transform.parent.gameObject.SetActive(false);
			GameObject.Find("StarSN").audio.Play();
		}
	}
}
