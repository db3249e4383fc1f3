/*
 * Starts Unity Ads and shows an ad once one is ready. Two seconds after starting, it
 * asynchronously loads the scene named in LevelSelection_Scriptupdate.loadedLevelName.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;


public class Loading : MonoBehaviour
{
	IEnumerator Start()
	{
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        StartCoroutine(ShowAdWhenReady());

        yield return new WaitForSeconds(2);
    
		
		Application.LoadLevelAsync(LevelSelection_Scriptupdate.loadedLevelName);
		
	}

    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.IsReady())
            yield return null;

        Advertisement.Show();
    }
}
