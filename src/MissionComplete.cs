/*
 * Rewards a finished mission and shows its trophy. When enabled, it adds a level-based bonus plus
 * a time bonus to the stored coin total and unlocks the next level. Two seconds later, Trophy
 * turns on the medal and stars that match the place LapSystem stored in
 * PlayerDogActive.dogposition.
 */
using UnityEngine;
using System.Collections;

public class MissionComplete : MonoBehaviour 
{
	public static int missionCompleteBonus;
	
	public GameObject gold;
	public GameObject silver;
	public GameObject bronze;
	
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	
	void OnEnable()
	{
		missionCompleteBonus = 0;

		// Truncated to whole seconds and worth 10 coins each: SelectLevel 1 with 12.7 seconds adds
		// 1000 + 120 = 1120 coins.
		int bonusTime = (int)BombDisposeTimer.activationTime;

		// A SelectLevel outside 0 to 8 awards no coins.
		if (PlayerPrefs.GetInt("SelectLevel") == 0) { 
				missionCompleteBonus = 500;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (bonusTime * 10));
	
		} else if (PlayerPrefs.GetInt ("SelectLevel") == 1) {
				missionCompleteBonus = 1000;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (bonusTime * 10));
	
		} else if (PlayerPrefs.GetInt ("SelectLevel") == 2) {
				missionCompleteBonus = 1500;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (bonusTime * 10));
	
		} else if (PlayerPrefs.GetInt ("SelectLevel") == 3) {
				missionCompleteBonus = 2000;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (bonusTime * 10));
	
		} else if (PlayerPrefs.GetInt ("SelectLevel") == 4) {
				missionCompleteBonus = 2000;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (bonusTime * 10));
	
		} else if (PlayerPrefs.GetInt ("SelectLevel") == 5) {
				missionCompleteBonus = 2000;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (bonusTime * 10));
	
		} else if (PlayerPrefs.GetInt ("SelectLevel") == 6) {
				missionCompleteBonus = 2000;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (bonusTime * 10));

		} else if (PlayerPrefs.GetInt ("SelectLevel") == 7) {
				missionCompleteBonus = 2000;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (bonusTime * 10));

		} else if (PlayerPrefs.GetInt ("SelectLevel") == 8) {
				missionCompleteBonus = 2000;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (bonusTime * 10));

		}		
	
	// SelectLevel is incremented first, so the unlock key uses the new value plus one: from 2 it
	// becomes 3 and Level4 is set to 1. At 8 nothing advances.
	if (PlayerPrefs.GetInt("SelectLevel") < 8) {
		PlayerPrefs.SetInt("SelectLevel",PlayerPrefs.GetInt("SelectLevel")+1);
		PlayerPrefs.SetInt("Level"+(PlayerPrefs.GetInt("SelectLevel")+1),1); // Unlocked next level
		}
	}
	
	void Awake()
	{
		Invoke("Trophy",2.0f);
	}
	void Start()
	{
		// Awake and Start each schedule Trophy, so it runs twice; both runs set the same objects.
		Invoke("Trophy",2.0f);
	}
	void Trophy()
	{
		// Positions 1 and 7 give gold, 2 and 8 give silver, and 3 or 9 and above give bronze.
		// Positions 0 and 4 to 6 match no branch and leave the objects unchanged.
		if(PlayerDogActive.dogposition == 1 || PlayerDogActive.dogposition == 7)
		{
			gold.SetActive(true);
			silver.SetActive(false);
			bronze.SetActive(false);
			
			star1.SetActive(true);
			StartCoroutine(Wait(star2,0.5f));
			StartCoroutine(Wait(star3,1.0f));
		}
		
		if(PlayerDogActive.dogposition == 2 || PlayerDogActive.dogposition == 8)
		{
			gold.SetActive(false);
			silver.SetActive(true);
			bronze.SetActive(false);
			
			star1.SetActive(true);
			StartCoroutine(Wait(star2,0.5f));
			star3.SetActive(false);
		}
		
		if(PlayerDogActive.dogposition == 3  || PlayerDogActive.dogposition >=9)
		{
			gold.SetActive(false);
			silver.SetActive(false);
			bronze.SetActive(true);
			
			star1.SetActive(true);
			star2.SetActive(false);
			star3.SetActive(false);
		}
	}
	
	 /// <summary>
	 /// Activates obj after sec seconds, which staggers the star reveal.
	 /// </summary>
	 IEnumerator Wait(GameObject obj,float sec)
		{
			yield return new WaitForSeconds(sec);
			obj.SetActive(true);
			
		}
}
