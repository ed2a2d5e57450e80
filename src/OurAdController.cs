/*
 * Starts the Heyzap ad SDK and finds the scene objects that hold the AdMob banner and interstitial
 * components, hiding the banner at start. Other scripts call its public methods to show or hide
 * ads.
 */
using UnityEngine;

public class OurAdController : MonoBehaviour {
	
	AdmobVNTIS_Interstitial admobinter ;
	AdmobVNTIS banner ;
	// Use this for initialization
	void Start () {
		HeyzapAds.start( "YOUR_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		banner = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
		admobinter  = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");

		banner.hideBanner();
		}
	
	public void ShowHeyZap(){
		
		HZInterstitialAd.show("default");
		
		}
	
	public void HideAdmobBanner(){
		
		banner.hideBanner ();
	
	}
	
	public void AdmobInterShow(){
		
		admobinter.showInterstitial();
	
	}
	
	public void ShowAdmobBanner(){
		
		banner.showBanner ();
		
		}
	
	void ShowLeadBoltInter(){



		}
	
	
}
