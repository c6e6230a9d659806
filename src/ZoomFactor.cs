using UnityEngine;

public class ZoomFactor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Scales the object to double size over half a second and back, ping-ponging.
		iTween.ScaleTo(gameObject , iTween.Hash("z" , 2f ,"x" , 2f ,"y" , 2f, "time" , 0.5f , "loopType" , iTween.LoopType.pingPong ));

	}
}
