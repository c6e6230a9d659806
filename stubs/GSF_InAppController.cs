// Stand-in for the GSF_InAppController store: it answers unpaid, prints the refusal and sets nothing.
using UnityEngine;

public class GSF_InAppController
{
	public static readonly GSF_InAppController Instance = new GSF_InAppController ();

	public void BuyInAppProduct (int product)
	{
		Debug.Log ("GSF_InAppController BuyInAppProduct " + product + ": not paid, nothing unlocked");
	}

	public void RestorePurchases ()
	{
		Debug.Log ("GSF_InAppController RestorePurchases: no purchase to restore");
	}
}
