// Stand-in for the AdMob interstitial plug-in: no ad network here, so a request is only logged.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour {
	public void showInterstitial() { Debug.Log("showInterstitial: no ad network here"); }
}
