/*
 * Runs the in-level UI. On start it resets the static end-of-round flags, writes selection values
 * to PlayerPrefs, requests and shows ads, and types the level's objective one letter at a time.
 * Each frame, Update refreshes the bonus and reason texts and calls GameManager, which switches
 * panels from the static pause, gameOver and missionComplete flags that other scripts set.
 * BtnController reacts to UI button names, but only for panels that GameObject.Find currently
 * sees, which means active ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using Heyzap;

using UnityEngine.UI;

public class GuiController : MonoBehaviour {
	/// <summary>
	/// Static so other scripts can end the round; Start sets it back to false on every scene load.
	/// </summary>
	public static bool gameOver;
	public static bool missionComplete;
	
	public GameObject loadingPanel;
	public GameObject ObjectivePanel;
	public GameObject GamePlayPanel;
	public GameObject PausePanel;
	public GameObject GameOverPanel;
	public GameObject MissionCompletePanel;
	
	public string[] message;
	public Text objectiveText;
	public Text missionBonusText;
	public Text timeBonusText;
	public Text totalScoreText;
	public Text gameOverReasonText;
	public static string strGameOverReason;
	/// <summary>
	/// Once true, GameManager stops scheduling the mission-complete dialogue again on later frames
	/// while missionComplete stays set.
	/// </summary>
	private bool isMissionCompleteApear;
	private bool isGameOverApear;
	
	public static bool isPauseOpen;
	public static bool isPauseClose;
	
	public AudioClip[] typingSound;
	private string currentWord = string.Empty;
	public float letterPause = 0.2f;
	 public string gameId = "YOUR_UNITY_ADS_GAME_ID";
	
	public GameObject Cam,dog;
	
	void Start ()
	{
		 GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
		   HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		if(LevelSelection_Scriptupdate.nextLevel=="dog")
		{
			dog.SetActive(true);	
		}
		strGameOverReason="you finished last!!!";
		// Caps the stored level at 7, the highest index TypeText reads from message, so message
		// needs at least eight entries.
		if(PlayerPrefs.GetInt("SelectLevel")>=7)
		{
			PlayerPrefs.SetInt("SelectLevel",7);
		}
		PlayerPrefs.SetInt("SelectDog",PlayerSelection_Script.BIKEIndex);
		// Time.timeScale is global and survives scene loads, so a pause that set it to 0 would
		// otherwise carry into this level.
		Time.timeScale=1;
	
		pause=false;
		gameOver=false;
		missionComplete=false;
		isMissionCompleteApear=false;
		
		PlayerPrefs.SetInt("missionComplete",0);
		
		
		if (GameObject.Find("Admob")) {
			
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowBanner();
				
			
		}
		if (GameObject.Find("FinishPoint")) {
					GameObject.Find("FinishPoint").GetComponent<BoxCollider>().enabled=true;
				
			}
		StartCoroutine(TypeText());
	}//Start
		
	void Awake()
	{
		
		
		if (Advertisement.isSupported) {
			Advertisement.Initialize(gameId , false);
			
			
			
		} 
		
		if (GameObject.Find("Admob")) {
			
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
			
			
		}
		
		if (GameObject.Find("FinishPoint")) {
					GameObject.Find("FinishPoint").GetComponent<BoxCollider>().enabled=true;
				
			}
	}
	
	//Public Variables
	public static bool pause = false;
	//End Public Variables
	
	//GameManager
	void GameManager(){
		
		
		// Checked in this order, so while paused no end panel appears even if gameOver or
		// missionComplete is already set.
		if(pause){
			PausePanel.SetActive(true);
			
		}else if(gameOver){
				PausePanel.SetActive(false);
			GamePlayPanel.SetActive(false);
			Cam.SetActive(true);
			if(!isGameOverApear){
				isGameOverApear=true;
				// Invoke runs UnityAds by name after a two-second delay.
				Invoke("UnityAds",2);
				GameOverPanel.SetActive(true);
				
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			}
		}
		else if(missionComplete){
			PausePanel.SetActive(false);
			GamePlayPanel.SetActive(false);
			Cam.SetActive(true);
			if(!isMissionCompleteApear){
				isMissionCompleteApear=true;
				// The dialogue opens two seconds after the mission ends, while the gameplay panel
				// is already hidden.
				Invoke("MissionCompleteDialogueApear",2);
			}
			
			
		}
		
	}//GameManager
	
	
	void MissionCompleteDialogueApear()
	{
	
		// Advances a tournament round by one, from 1 up to 5; for example, round 3 becomes 4. Any
		// other stored value, including 5, is left unchanged.
		if(LevelSelection_Scriptupdate.modeSelection=="Tournament"){
			if(PlayerPrefs.GetInt("round")==1)
			{
				PlayerPrefs.SetInt("round",2);
			}
			else if(PlayerPrefs.GetInt("round")==2)
			{
				PlayerPrefs.SetInt("round",3);
			}
			else if(PlayerPrefs.GetInt("round")==3)
			{
				PlayerPrefs.SetInt("round",4);
			}
			else if(PlayerPrefs.GetInt("round")==4)
			{
				PlayerPrefs.SetInt("round",5);
			}
		  
		}
		MissionCompletePanel.SetActive(true);
		
		Invoke("UnityAds",2);
		
	}
	
	void UnityAds()
	{
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
	}
	
		IEnumerator TypeText() {
        // Each pass appends one letter and shows the partial text, then waits one frame plus
        // letterPause seconds, so ten letters at 0.2 take about two seconds plus ten frames.
        foreach (char letter in message[PlayerPrefs.GetInt("SelectLevel")].ToCharArray())
		{
			currentWord += letter;
			objectiveText.text = currentWord;

			// These two unbraced ifs nest: time is forced to normal speed only while activewait is
			// false and the text is not yet complete.
			if(!ActiveObjects.activewait)
			if (currentWord.Length != message[PlayerPrefs.GetInt("SelectLevel")].Length)
			{
				Time.timeScale = 1;
			}
			yield return null;
            yield return new WaitForSeconds(letterPause);
			}
    }
	void Update()
	{
		// Truncates the timer before scaling it, so 12.7 becomes 12 and shows as "120".
		int timeBonus = (int) BombDisposeTimer.activationTime;
		timeBonusText.text = (timeBonus * 10) + string.Empty;
		missionBonusText.text = MissionComplete.missionCompleteBonus + string.Empty;
		
		gameOverReasonText.text = strGameOverReason;
		
		GameManager();
	}
	
	//Public Funtions
	public void BtnController(string btnName){
		// Find returns only active objects, so each block runs only while its panel is open. That
		// is how the shared names "Restart" and "Menu" act differently per panel.
		if(GameObject.Find("GamePlayPanel")){
			if(btnName == "Pause")
			{
				isPauseOpen=true;
				GamePlayPanel.SetActive(false);
				PausePanel.SetActive(true);
				
				pause = true;
				Time.timeScale = 0;
						
				
			// Shows a Heyzap video when an interstitial reports available, otherwise an
			// interstitial.
			if (HZInterstitialAd.IsAvailable())
			{
				HZVideoAd.Show();
			}
			else
			{
				HZInterstitialAd.Show();
			}
			}
			
		}
		
		if(GameObject.Find("GameOverPanel")){
			if(btnName == "Restart")
			{
				Time.timeScale = 1;
				LevelSelection_Scriptupdate.loadedLevelName="New_GamePlay";
				
			   
				loadingPanel.SetActive(true);
				Application.LoadLevel("New_GamePlay");
				
				}
				else if(btnName == "Menu")
				{
					Application.LoadLevel("New_Menu");
					LevelSelection_Scriptupdate.loadedLevelName="New_Menu";
					
					loadingPanel.SetActive(true);
					// Counts trips back to the menu under the RatePopup key.
					PlayerPrefs.SetInt("RatePopup",PlayerPrefs.GetInt("RatePopup")+1);
				}
			
		GameObject.Find("GameOverPanel").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
		GameObject.Find("GameOverPanel").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
	
				
		}
		
		if(GameObject.Find("PausePanel")){
			// Set on any button press while the pause panel is open, not just "Resume".
			isPauseOpen=true;
			if(btnName == "Resume")
			{
				pause = false;
				GamePlayPanel.SetActive(true);
				PausePanel.SetActive(false);
				
				Time.timeScale=1;
				}
			else if(btnName == "Restart"){
				Time.timeScale = 1;
				LevelSelection_Scriptupdate.loadedLevelName="New_GamePlay";
				
			   
				loadingPanel.SetActive(true);
				Application.LoadLevel("New_GamePlay");
				
				}
				else if(btnName == "Menu"){
					Time.timeScale = 1;
					Application.LoadLevel("New_Menu");
					PlayerPrefs.SetInt("RatePopup",PlayerPrefs.GetInt("RatePopup")+1);
					Application.LoadLevel("New_Menu");
					
				}
			
		}
		
		
		if(GameObject.Find("MissionCompletePanel")){
			if(btnName == "Next")
			{
				
				Time.timeScale = 1;
				
				// Reloads the currently loaded scene by index instead of naming a different one.
				Application.LoadLevel(Application.loadedLevel);
				loadingPanel.SetActive(true);
				if (GameObject.Find("FinishPoint")) {
					GameObject.Find("FinishPoint").GetComponent<BoxCollider>().enabled=true;
				
			}
					
				
			}
			else if(btnName == "Menu"){
				
					Application.LoadLevel("New_Menu");
					PlayerPrefs.SetInt("RatePopup",PlayerPrefs.GetInt("RatePopup")+1);
					if (GameObject.Find("FinishPoint")) {
					GameObject.Find("FinishPoint").GetComponent<BoxCollider>().enabled=true;
				
			}
			}
		}//MissionComplete
	}
}
