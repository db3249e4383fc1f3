using UnityEngine;

public class Knockout_Dogs : MonoBehaviour {

	public static int Counter;

	void Start () {
		// Statics survive scene loads, so each race starts counting finish crossings from 0.
		Counter = 0;
	}
}
