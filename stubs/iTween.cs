// Stand-in for the iTween plug-in: ScaleTo tweens an object's localScale to the x, y and z given over
// "time", once or ping-ponging. One tween an object: a call for an object that has one does nothing.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, pingPong }

	Vector3 from, to;
	float time, elapsed;
	LoopType loopType;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		if (target.GetComponent<iTween> () != null)
			return;
		iTween tween = target.AddComponent<iTween> ();
		tween.from = target.transform.localScale;
		tween.to = new Vector3 ((float)args["x"], (float)args["y"], (float)args["z"]);
		tween.time = (float)args["time"];
		tween.loopType = (LoopType)args["loopType"];
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float f = elapsed / time;
		if (loopType == LoopType.pingPong)
			f = f % 2 > 1 ? 2 - f % 2 : f % 2;
		else
			f = System.Math.Min (f, 1);
		transform.localScale = from + (to - from) * f;
	}
}
