using UnityEngine;

public class buyPopUP : MonoBehaviour {

	public static int BIKECost;
	public GameObject dogSelection;

	void OnEnable () {
		// PlayerSelection_Script opens this popup only when the coins cover BIKECost.
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - BIKECost);
		PlayerPrefs.SetInt("isBIKE" + PlayerSelection_Script.BIKEIndex + "Purchased", 1);
	}

	public void Back () {
		gameObject.SetActive(false);
		dogSelection.SetActive(true);
	}
}
