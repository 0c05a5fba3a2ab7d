// Stand-in for the Admofi ad service, which can't be had here: it shows no ad and only records
// that an interstitial was asked for.
using UnityEngine;

public class AdmofiUIManager : MonoBehaviour
{
	/// <summary>How many interstitials were asked for.</summary>
	public int interstitialsAsked;

	public void AdShowInterstial()
	{
		interstitialsAsked++;
	}
}
