/*
 * Runs the in-level interface. On Start it resets the static gameOver, missionComplete and pause
 * state, limits SelectLevel to 7 and begins typing message[SelectLevel] into objectiveText. Update
 * refreshes the bonus, coin and reason texts each frame, then GameManager shows the pause,
 * game-over or mission-complete panels by those flags in that order. BtnController receives button
 * names and branches on whichever panels are currently active; scene changes set
 * LevelSelection_Scriptupdate.loadedLevelName and activate loadingPanel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GuiControllerTiger : MonoBehaviour {
	/// <summary>
	/// Other scripts set these static flags to end the level; they stay true until the next Start
	/// clears them.
	/// </summary>
	public  static bool gameOver,missionComplete;
	
	public GameObject loadingPanel;

	public GameObject ObjectivePanel,GamePlayPanel,PausePanel,GameOverPanel,MissionCompletePanel;

	public string[] message;

	public Text objectiveText,missionBonusText,timeBonusText,totalScoreText,gameOverReasonText;
	

	public static string strGameOverReason;
	bool isMissionCompleteApear;
	public float letterPause = 0.2f;

	public static bool isPauseOpen,isPauseClose;
	public AudioClip[] typingSound;
	public GameObject Cam;
	private string currentWord = string.Empty;
	public static bool pause = false;

	public string gameId = "YOUR_GAME_ID"; //replace with the game Id for your game
	void Start () {

		strGameOverReason = "you finished last!!!";
		// The cap keeps the index into message within 0..7; a stored value of 10 becomes 7, while
		// negative values are not changed.
		if(PlayerPrefs.GetInt("SelectLevel") >=7)
		{
			PlayerPrefs.SetInt ("SelectLevel", 7);
		}
		PlayerPrefs.SetInt ("SelectDog", PlayerSelection_Script.BIKEIndex);
		Time.timeScale = 1;
		pause = false;
		gameOver = false;
		missionComplete = false;
		isMissionCompleteApear = false;
		PlayerPrefs.SetInt ("missionComplete", 0);
		StartCoroutine (TypeText ());
	}
	void Awake() {
	}
	void GameManager()
	{
		if (pause) {
			PausePanel.SetActive (true);
		} else if (gameOver) {
			PausePanel.SetActive (false);
			GamePlayPanel.SetActive (false);
			Cam.SetActive (true);

			// While gameOver is true this runs once per frame, scheduling the empty UnityAds call
			// each time.
			Invoke ("UnityAds", 2);
			GameOverPanel.SetActive (true);
		} else if(missionComplete)
		{
			PausePanel.SetActive (false);
			GamePlayPanel.SetActive (false);
			Cam.SetActive (true);

		
			// The mission-complete panel appears two seconds after the flag is first seen, and
			// only once per level load.
			if(!isMissionCompleteApear){
				isMissionCompleteApear = true;
				Invoke ("MissionCompleteDialogueApear", 2);
			}
		}
	}
	void MissionCompleteDialogueApear()
	{
		if(LevelSelection_Scriptupdate.modeSelection == "Tournament")
		{
			// The tournament round moves from 1 to 2, 2 to 3, 3 to 4 or 4 to 5; at 5 it stays put.
			if(PlayerPrefs.GetInt("round") == 1)
			{
				PlayerPrefs.SetInt("round",2);
			}
			else if(PlayerPrefs.GetInt("round") == 2)
			{
				PlayerPrefs.SetInt("round",3);
			}
			else if(PlayerPrefs.GetInt("round") == 3)
			{
				PlayerPrefs.SetInt("round",4);
			}
			else if(PlayerPrefs.GetInt("round") == 4)
			{
				PlayerPrefs.SetInt("round",5);
			}
			Debug.Log("Complete Round :"+PlayerPrefs.GetInt("round"));
		}
		MissionCompletePanel.SetActive (true);
		Invoke ("UnityAds", 2);
	}
	IEnumerator TypeText() {
		
		// Each pass adds one character, shows the partial text, waits a frame and then waits
		// letterPause seconds.
		foreach( char letter in message[PlayerPrefs.GetInt("SelectLevel")].ToCharArray()){
			currentWord += letter;
			objectiveText.text = currentWord;
			if(ActiveObjects.activewait!=true)
			{
				// Until the final character, timeScale is forced to 1 whenever
				// ActiveObjects.activewait is not true.
				if(currentWord.Length != message[PlayerPrefs.GetInt("SelectLevel")].Length)
				{
					Time.timeScale = 1;
				}
			}
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
		
	}
	void UnityAds()
	{
	

	}
	// Update is called once per frame
	void Update () {
		
		int timeBonus = (int)BombDisposeTimer.activationTime;
		// The activation time is cut to an integer and multiplied by 10; for example, 4.9 shows
		// "40".
		timeBonusText.text = timeBonus * 10+"";
		
		missionBonusText.text=MissionComplete.missionCompleteBonus+"";
		totalScoreText.text=PlayerPrefs.GetInt ("TotalCoins")+"";
		gameOverReasonText.text = strGameOverReason;
		
		
		GameManager ();
	}
	public void BtnController(string btnName) {
		
		// Only active objects are found, so a button press counts only for panels on screen; after
		// Pause opens PausePanel, the PausePanel block still runs with "Pause" and only sets
		// isPauseOpen.
		if(GameObject.Find("GamePlayPanel")  && btnName == "Pause" )
		{
			isPauseOpen =true;
			GamePlayPanel.SetActive(false);
			PausePanel.SetActive (true);
			pause = true;
			Time.timeScale = 0;
		}
		
		if(GameObject.Find("GameOverPanel")){
			if(btnName=="Restart") {
				Time.timeScale = 1;
				LevelSelection_Scriptupdate.loadedLevelName = "New_GamePlay";
				loadingPanel.SetActive (true);
				
			} else if(btnName=="Menu") {
				LevelSelection_Scriptupdate.loadedLevelName = "New_Menu";
				loadingPanel.SetActive (true);
				
			}
		}
		
		if(GameObject.Find("PausePanel")){
			isPauseOpen =true;
			if(btnName=="Resume") {
				
				pause = false;
				GamePlayPanel.SetActive(true);
				PausePanel.SetActive(false);
				Time.timeScale = 1;
				
			} else if(btnName=="Restart") {
				// timeScale is reset before loading because it carries over into the next scene.
				Time.timeScale = 1;
				LevelSelection_Scriptupdate.loadedLevelName = "New_GamePlay";
				loadingPanel.SetActive (true);
			} else if(btnName=="Menu") {
				Time.timeScale = 1;
				LevelSelection_Scriptupdate.loadedLevelName = "New_Menu";
				loadingPanel.SetActive (true);
				
			}
		}
		
		
		
		
		
		if(GameObject.Find("MissionCompletePanel")){
			
			if(btnName=="Next") {
				Time.timeScale = 1;
				LevelSelection_Scriptupdate.loadedLevelName = "New_GamePlay";
				loadingPanel.SetActive (true);
				
			}else if(btnName=="Menu") {
				LevelSelection_Scriptupdate.loadedLevelName = "New_Menu";
				
				loadingPanel.SetActive (true);
				
			}
			
		}
	}
}
