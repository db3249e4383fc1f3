using UnityEngine;

public class BombDisposeTimer : MonoBehaviour {

	public static float activationTime;
	public float raceTime = 60f;

	void Start () {
		activationTime = raceTime;
	}

	void Update () {
		// Counts down in scaled time until the race is decided, and stops at 0.
		if(!GuiController.gameOver && !GuiController.missionComplete && activationTime > 0)
		{
			activationTime -= Time.deltaTime;
			if(activationTime < 0)
			{
				activationTime = 0;
			}
		}
	}
}
