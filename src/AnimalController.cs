/*
 * Each frame the animal measures its distance to Player and, once within lookRange, faces it and
 * chooses a slow swim, a fast swim or a bite by distance band.
 */
using UnityEngine;

public class AnimalController : MonoBehaviour {
	public Transform Player;  		//Drag Character's Transform.position
	public float Distance;			//Distance Bitween Animal and Character
	public float lookRange = 25f;
	public float followRange = 15f;
	public float attackRange = 3f;
	
	private Vector3 moveDirection = Vector3.zero;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Distance = Vector3.Distance(Player.position,transform.position);	

		if(Distance <= lookRange)
				{
					transform.LookAt(Player.transform.position);
					// At exactly followRange no branch matches, so the animal only turns.
					if (Distance < lookRange && Distance > followRange)
							{
								// With default ranges, 20 units away falls here and closes at 0.5
								// units per second, while 10 units away takes the next branch at
								// 2.
								transform.position = Vector3.MoveTowards(transform.position, Player.position, 0.5f * Time.deltaTime);
								animation.Play("Quick Swim");
							}
				else if (Distance < followRange && Distance >= attackRange)
						{
							transform.position = Vector3.MoveTowards(transform.position, Player.position, 2 * Time.deltaTime);
							animation.Play("Quick Swim");
						}
				else if (Distance <= attackRange)
						{
							animation["Bite"].speed = 0.5f;
							animation.Play ("Bite");
						}
				}
	}
}
