/*
 * Slides the object 1.25 units along local x in 25 per-frame steps of 0.05, then back the same
 * way; x or y marks the current direction, and x1 and x2 count steps.
 */
using UnityEngine;

public class ArrowMove : MonoBehaviour {

	public int x1, x2;
		public bool x, y;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if (x == true)
		{
				 if (x1 < 25)
			{
				x1 += 1; gameObject.transform.Translate(0.05f, 0, 0);	
			} else 
			{
				x2 = 0;
				x = false;
				y = true;
				}
			}
	
	if (y == true)
		{
			if (x2 < 25)
			{
				x2 += 1; gameObject.transform.Translate(-0.05f, 0, 0);	
			}else
			{
				x1 = 0;
				y = false;
				x = true;
			}
		}
	
	}
}
