/*
 * Activates the chosen player dog and clears the stored finishing place.
 */
using UnityEngine;

public class PlayerDogActive : MonoBehaviour {

	public GameObject[] PlayerDogs;
	public static int dogposition;
	
	void Awake()
	{
		PlayerDogs[PlayerSelection_Script.BIKEIndex].SetActive(true);
		dogposition = 0;
	}
}
