// Stand-in for the Google Play billing plugin: no store here, so it buys nothing.
using UnityEngine;

public class GoogleIAB
{
	public static void purchaseProduct (string product) => Debug.Log ("GoogleIAB: no store here, " + product + " not bought");
}
