/*
 * Runs as a finish-line trigger: each entry bumps the shared Knockout_Dogs.Counter, and the mode
 * string chosen at level selection decides the outcome. A non-player crossing sets
 * GuiController.gameOver once the counter reaches a limit. The player's crossing sets
 * missionComplete and, in QuickRace, records a finishing place in PlayerDogActive.dogposition for
 * the trophy screen. Update then shuts the trigger and refreshes the lap label.
 */
using UnityEngine;
using UnityEngine.UI;

public class LapSystem : MonoBehaviour {
	/// <summary>
	/// rand is the race's lap count; results are decided only when the current Lap equals it.
	/// </summary>
	int rand;
	public int Lap = 1;
	public Text Lapcounter; 
	public static int Lnum;
	public static int pos;
	public static bool win;
	
	void Start() {
		// Statics survive scene loads, so the lap display, the place count, the win flag and the
		// collider are reset on each start.
		Lnum = 0;
		pos = 0;
		if(LevelSelection_Scriptupdate.modeSelection == "QuickRace"){
		rand=1;
		}
		else if(LevelSelection_Scriptupdate.modeSelection == "Tournament"){
			rand = 1;
			Debug.Log("tournament ");
		}
		win = false;

		if(GameObject.Find("FinishPoint")){
			GameObject.Find("FinishPoint").GetComponent<BoxCollider>().enabled = true;
		}
	}
	
	 void OnTriggerEnter (Collider col) {
		Knockout_Dogs.Counter++;
		
		// The allowed count shrinks by round: round 1 ends the game on the fifth crossing, round 5
		// on the first.
		if(LevelSelection_Scriptupdate.modeSelection == "Tournament"){
		if(col.gameObject.name.Contains("Player")==false){
			if(PlayerPrefs.GetInt("round") == 1 && Knockout_Dogs.Counter>=5)
			{
				GuiController.gameOver = true;
			}
			if(PlayerPrefs.GetInt("round") == 2 && Knockout_Dogs.Counter>=4)
			{
				GuiController.gameOver = true;
			}
			
			if(PlayerPrefs.GetInt("round") == 3 && Knockout_Dogs.Counter>=3)
			{
				GuiController.gameOver = true;
			}
			
			if(PlayerPrefs.GetInt("round") == 4 && Knockout_Dogs.Counter>=2)
			{
				GuiController.gameOver = true;
			}
			if(PlayerPrefs.GetInt("round") == 5 && Knockout_Dogs.Counter>=1)
			{
				GuiController.gameOver = true;
			}
			
		}
				else
				{
					GuiController.missionComplete = true;
				}
		
		
		
		}
		 
		 if(LevelSelection_Scriptupdate.modeSelection == "QuickRace")
		 {
		 
		 	if(rand == Lap){
			Debug.Log("Rand :"+rand+"Lap:"+Lap);
			
			if(col.gameObject.name.Contains("Player")==false) 
				{
					if(Lap == 1)
					{
					if(Knockout_Dogs.Counter>=5*Lap) 
					{
						GuiController.gameOver = true;
					}
					}
					else
					{
					
					// Lap 1 needs 5 crossings; for Lap 2 the limit is 5*2+(2-1) = 11.
					if(Knockout_Dogs.Counter>=5*Lap+(Lap-1))
					{
						GuiController.gameOver = true;
					}
					}
				}
				
			else
				{
				GuiController.missionComplete = true;
			
			
					pos++;
				
					
				// The player's place is the counter at its crossing: crossing first gives 1,
				// crossing third gives 3. The win flag stops a later entry from overwriting it.
				if(pos == 1 && Knockout_Dogs.Counter==1 && !win && rand==1 )
				{
					PlayerDogActive.dogposition = 1;
					win = true;
				}
				
				if(pos == 1 && Knockout_Dogs.Counter==2 && !win && rand==1 )
				{
					
					PlayerDogActive.dogposition = 2;
					win = true;
				}
				
				if(pos == 1 && Knockout_Dogs.Counter==3 && !win && rand==1 )
				{
					
					PlayerDogActive.dogposition = 3;
					win = true;
				}
				
				if(pos == 2 && Knockout_Dogs.Counter==7 && !win && rand==2 )
				{
				PlayerDogActive.dogposition = 7;
				win = true;
				}
				
				if(pos == 2 && Knockout_Dogs.Counter==8 && !win && rand==2 )
				{
				PlayerDogActive.dogposition = 8;
				win = true;
				}
				
				if(pos == 2 && Knockout_Dogs.Counter==9 && !win && rand==2 )
				{
				PlayerDogActive.dogposition = 9;
				win = true;
				}

				}
		
			}
		 	else if(rand>=0 && rand<=5 && col.gameObject.name.Contains("Player"))
			{
				Lap++;
			}
		
		 }
		 
		
	 }
	
	void Update () 
	{
		 if(GuiController.gameOver || GuiController.missionComplete)
		 {
		 // Disabling the collider keeps later crossings from changing the counter or the result
		 // once either flag is set.
		 transform.GetComponent<Collider>().enabled = false;
		 }
		
		Lapcounter.text =  Lnum+"/"+rand+string.Empty;
	}
}
