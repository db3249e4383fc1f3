/*
 * At start, sets this object's Text to "Quick Race" for the QuickRace, DogHors and TigerDog modes
 * and to "Tournament" for Tournament mode; any other mode leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
public class showLevelName : MonoBehaviour {

	// Use this for initialization
	void Start () {
			
		if(LevelSelection_Scriptupdate.modeSelection == "QuickRace"){
			transform.GetComponent<Text> ().text = "Quick Race";
		}
		if(LevelSelection_Scriptupdate.modeSelection == "DogHors"){
			transform.GetComponent<Text> ().text = "Quick Race";
		}
		if(LevelSelection_Scriptupdate.modeSelection == "TigerDog"){
			transform.GetComponent<Text> ().text = "Quick Race";
		}
		if (LevelSelection_Scriptupdate.modeSelection == "Tournament") {
			transform.GetComponent<Text> ().text = "Tournament";

		}
			}
	
	// Update is called once per frame
	void Update () {
	
	}
}
