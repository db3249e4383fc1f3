/*
 * Drives the level-selection menu. Button handlers swap which panels are active and store the
 * chosen mode in static fields, which keep their values across scene loads; Loading later reads
 * loadedLevelName to pick the scene to load. Each frame, Update copies
 * PlayerSelection_Script.BIKEIndex into the GO1 to GO5 PlayerPrefs flags. ShowAd plays a rewarded
 * video, and its callback adds coins and marks bikes as purchased. Popups are shown by setting
 * their scale to 1, and renable sets it back to 0 after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class LevelSelection_Scriptupdate : MonoBehaviour
{
    public GameObject menuObj;

    
    public GameObject Tourni;
    public GameObject Tournint;
    
    public GameObject DogSelection;

    /// <summary>
    /// Static so the value survives the scene change. Every mode method sets it to the same scene
    /// name, and Loading passes it to LoadLevelAsync.
    /// </summary>
    public static string loadedLevelName;
    public static string modeSelection;
    
    public static string nextLevel;

    public GameObject Menu,coinBack,buyCoin,menubuyCoin,failCoin,mainmenu;

    // Use this for initialization
    void Start()
    {
        // The second argument turns test mode off. ShowAd's IsReady check can only become true
        // once this initialization has started.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    // Update is called once per frame
    void Update()
    {
        // For BIKEIndex 0 to 4, the flag numbered index plus one is set to 1 and the other four to
        // 0. For example, index 2 gives GO3 = 1 and GO1, GO2, GO4, GO5 = 0. Any other index leaves
        // all five flags unchanged.
        if (PlayerSelection_Script.BIKEIndex == 0)
        {
            PlayerPrefs.SetInt("GO1", 1);
            PlayerPrefs.SetInt("GO2", 0);
            PlayerPrefs.SetInt("GO3", 0);
            PlayerPrefs.SetInt("GO4", 0);
            PlayerPrefs.SetInt("GO5", 0);
        }
        else if (PlayerSelection_Script.BIKEIndex == 1)
        {
            PlayerPrefs.SetInt("GO2", 1);
            PlayerPrefs.SetInt("GO1", 0);
            PlayerPrefs.SetInt("GO3", 0);
            PlayerPrefs.SetInt("GO4", 0);
            PlayerPrefs.SetInt("GO5", 0);
        }
        else if (PlayerSelection_Script.BIKEIndex == 2)
        {
            PlayerPrefs.SetInt("GO3", 1);
            PlayerPrefs.SetInt("GO2", 0);
            PlayerPrefs.SetInt("GO1", 0);
            PlayerPrefs.SetInt("GO4", 0);
            PlayerPrefs.SetInt("GO5", 0);
        }
        else if (PlayerSelection_Script.BIKEIndex == 3)
        {
            PlayerPrefs.SetInt("GO4", 1);
            PlayerPrefs.SetInt("GO2", 0);
            PlayerPrefs.SetInt("GO3", 0);
            PlayerPrefs.SetInt("GO1", 0);
            PlayerPrefs.SetInt("GO5", 0);
        }
        else if (PlayerSelection_Script.BIKEIndex == 4)
        {
            PlayerPrefs.SetInt("GO5", 1);
            PlayerPrefs.SetInt("GO2", 0);
            PlayerPrefs.SetInt("GO3", 0);
            PlayerPrefs.SetInt("GO4", 0);
            PlayerPrefs.SetInt("GO1", 0);
        }
    }

    /// <summary>
    /// Returns from the tournament panel to the main menu.
    /// </summary>
    public void Back()
    {
        Menu.SetActive(true);
        menuObj.SetActive(true);
        Tourni.SetActive(false);
    }

    /// <summary>
    /// Quick race goes to the dog selection panel instead of the tournament panel.
    /// </summary>
    public void QuickRace()
    {
        nextLevel = "dog";
        modeSelection = "QuickRace";
        DogSelection.SetActive(true);
        Menu.SetActive(false);
        menuObj.SetActive(false);
        loadedLevelName = "New_GamePlay";
    }

   

    public void Tournament()
    {
        modeSelection = "Tournament";
        // GetInt returns 0 when the key is unset, so the first tournament starts at round 1. A
        // stored round is kept, so a tournament already in progress resumes.
        if (PlayerPrefs.GetInt("round") == 0)
            PlayerPrefs.SetInt("round", 1);
        nextLevel = "dog";
        Tourni.SetActive(true);
        Menu.SetActive(false);
        menuObj.SetActive(false);
        loadedLevelName = "New_GamePlay";
    }

    /// <summary>
    /// Goes back to dog selection and closes both the fail panel and the buy panel.
    /// </summary>
    public void coinback()
    {
        DogSelection.SetActive(true);
        failCoin.SetActive(false);
        buyCoin.SetActive(false);
    }
    public void buycoin()
    {
        buyCoin.SetActive(true);
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so popups are shown and hidden through
    /// localScale rather than SetActive. This keeps them findable. If no ad is ready, "failvideo"
    /// is shown for two seconds instead.
    /// </summary>
    public void ShowAd()
    {

        var options = new ShowOptions();
        options.resultCallback = AdCallbackhanler;
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideoZone", options);

        }
        else if (GameObject.Find("failvideo"))
        {
            GameObject.Find("failvideo").transform.localScale = new Vector2(1, 1);
            StartCoroutine(renable(GameObject.Find("failvideo")));
        }
    }

    /// <summary>
    /// Only ShowResult.Finished gives a reward: 60 coins are added to TotalCoins. Every result,
    /// including Skipped and Failed, still closes both coin panels below.
    /// </summary>
    private void AdCallbackhanler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 60);
                if (GameObject.Find("congo"))
                {
                    GameObject.Find("congo").transform.localScale = new Vector2(1, 1);
                    StartCoroutine(renable(GameObject.Find("congo")));
                }
                // Each active child i (1 to 4) of dogAnimation sets isBIKE{i}Purchased to 1. For
                // example, if child 3 is active, isBIKE3Purchased becomes 1. Child 0 is not
                // checked here; MainMenu_Script marks bike 0 as purchased.
                if (GameObject.Find("dogAnimation").transform.GetChild(1)&&GameObject.Find("dogAnimation").transform.GetChild(1).gameObject.activeInHierarchy)
                    PlayerPrefs.SetInt("isBIKE" + 1 + "Purchased", 1);
                if (GameObject.Find("dogAnimation").transform.GetChild(2) && GameObject.Find("dogAnimation").transform.GetChild(2).gameObject.activeInHierarchy)
                    PlayerPrefs.SetInt("isBIKE" + 2 + "Purchased", 1);
                if (GameObject.Find("dogAnimation").transform.GetChild(3) && GameObject.Find("dogAnimation").transform.GetChild(3).gameObject.activeInHierarchy)
                    PlayerPrefs.SetInt("isBIKE" + 3 + "Purchased", 1);
                if (GameObject.Find("dogAnimation").transform.GetChild(4) && GameObject.Find("dogAnimation").transform.GetChild(4).gameObject.activeInHierarchy)
                    PlayerPrefs.SetInt("isBIKE" + 4 + "Purchased", 1);
                break;
        }

        buyCoin.SetActive(false);
        menubuyCoin.SetActive(false);
    }
    /// <summary>
    /// Runs as a coroutine on this component, so it stops early if this object is disabled before
    /// the two seconds are up.
    /// </summary>
    IEnumerator renable(GameObject obj)
    {
        yield return new WaitForSeconds(2f);
        obj.transform.localScale = new Vector2(0, 0);
    }
    public void mainmnu()
    {
        buyCoin.SetActive(true);
        
    }
    public void mainmnuno()
    {
        failCoin.SetActive(false);
    }

   

    #region Mode Selections
    /// <summary>
    /// Sets the same state as Tournament, including modeSelection "Tournament", and opens the same
    /// panel.
    /// </summary>
    public void HurdleMode()
    {
        modeSelection = "Tournament";
        if (PlayerPrefs.GetInt("round") == 0)
            PlayerPrefs.SetInt("round", 1);
        nextLevel = "dog";
        Tourni.SetActive(true);
        Menu.SetActive(false);
        menuObj.SetActive(false);
        loadedLevelName = "New_GamePlay";

    }

    /// <summary>
    /// BetMode persists in PlayerPrefs until MainMenu_Script resets it to 0.
    /// </summary>
    public void BetMode()
    {
        // Matches QuickRace except for the BetMode flag, which is set to 1 here.
        nextLevel = "dog";
        modeSelection = "QuickRace";
        PlayerPrefs.SetInt("BetMode",1);
        Menu.SetActive(false);
        menuObj.SetActive(false);
        DogSelection.SetActive(true);
        loadedLevelName = "New_GamePlay";
    }

   

    #endregion
}
