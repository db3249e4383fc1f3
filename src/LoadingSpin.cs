/*
 * Shows a loading screen. It initializes Unity Ads, requests and shows an interstitial after one
 * second through a component on the same object, and after two seconds starts loading the chosen
 * level asynchronously behind a small activity indicator.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class LoadingSpin : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		StartCoroutine(ShowAdWhenReady());
 
		StartCoroutine(load ());
			
	}
	
	IEnumerator ShowAdWhenReady()
	{

		yield return new WaitForSeconds(1.0f);
		gameObject.GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
		gameObject.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();


	}
	IEnumerator load () 
	{
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (2);
		Application.LoadLevelAsync (LevelSelection_Scriptupdate.loadedLevelName);
		
	}
}
