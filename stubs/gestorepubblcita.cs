// Stand-in for gestorepubblcita, the interstitial ad manager on the Analytics object. No ad
// network: it prints that an interstitial was shown and counts it.
using UnityEngine;

public class gestorepubblcita : MonoBehaviour
{
	public int mostrate;

	public void MostraAds()
	{
		mostrate++;
		Debug.Log("interstitial ad shown");
	}
}
