/*
 * Controls the main menu. On enable and start it resets BetMode, unlocks bike 0, schedules a
 * Chartboost interstitial, and sets the rating and daily-bonus popups from PlayerPrefs flags.
 * Update keeps the rate popup hidden once Vanish is set and quits on Escape. Buttons open bike
 * selection or store pages, and Yes, No and Later record the rating answer.
 */
using UnityEngine;
using System.Collections.Generic;
using ChartboostSDK;


public class MainMenu_Script : MonoBehaviour
{
    public GameObject BIKESelection;
    public GameObject Menu, MenuObject;

    private static Dictionary<string, int> gt;

    private void OnEnable()
    {
        // Bike 0 is always marked as purchased, so at least one bike can always be chosen.
        PlayerPrefs.SetInt("isBIKE" + 0 + "Purchased", 1);
        PlayerPrefs.SetInt("BetMode", 0);
    }

    // Use this for initialization
    void Start()
    {
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
        Time.timeScale = 1;
        // Runs Chartbost two seconds later, after the cache request above has been started.
        Invoke("Chartbost", 2);

        // A missing Entry key reads as 0, which sets FirstEntry. While FirstEntry is 1, Update
        // shows DailyBonus at 0.75 scale every frame.
        if (PlayerPrefs.GetInt("Entry") < 1)
        {
            PlayerPrefs.SetInt("FirstEntry", 1);
        }

        // Vanish takes priority. It hides the popup and resets the counter to 0, so the check
        // below fails.
        if (PlayerPrefs.GetInt("Vanish") == 1)
        {
            if (GameObject.Find("RatePopup"))
            {
                GameObject.Find("RatePopup").GetComponent<RectTransform>().localScale = new Vector2(0, 0);
            }

            PlayerPrefs.SetInt("RatePopup", 0);
        }

        // The rate popup appears only when the counter is 2 or more; Later resets it to 0.
        if (PlayerPrefs.GetInt("RatePopup") >= 2)
        {
            if (GameObject.Find("RatePopup"))
            {
                GameObject.Find("RatePopup").GetComponent<RectTransform>().localScale = new Vector2(0.75f, 0.75f);
            }
        }

        PlayerPrefs.SetInt("BetMode", 0);
    }
    private void Chartbost()
    {
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
        Chartboost.showInterstitial(CBLocation.HomeScreen);
    }
    // Update is called once per frame
    void Update()
    {
        // On Android the back button arrives as KeyCode.Escape.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (PlayerPrefs.GetInt("Vanish") == 1)
        {
            if (GameObject.Find("RatePopup"))
            {
                GameObject.Find("RatePopup").GetComponent<RectTransform>().localScale = new Vector2(0, 0);
            }

            PlayerPrefs.SetInt("RatePopup", 0);

        }

        if (PlayerPrefs.GetInt("FirstEntry") == 1)
        {
            if (GameObject.Find("DailyBonus"))
            {
                GameObject.Find("DailyBonus").GetComponent<RectTransform>().localScale = new Vector2(0.75f, 0.75f);
            }
        }
    }

    /// <summary>
    /// Names other than these three do nothing. "Play" also disables this object, which stops
    /// Update from running.
    /// </summary>
    public void BtnController(string btnName)
    {
        switch (btnName)
        {
            case "Play":
                BIKESelection.SetActive(true);
                Menu.SetActive(false);
                MenuObject.SetActive(false);
                gameObject.SetActive(false);
                break;
            case "Rate":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
                break;
            case "More":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher");
                break;
        }
    }

    public void Yes()
    {
        PlayerPrefs.SetInt("Vanish", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

    /// <summary>
    /// Sets Vanish like Yes but does not open the store. After either one, Update keeps the popup
    /// hidden.
    /// </summary>
    public void No()
    {
        PlayerPrefs.SetInt("Vanish", 1);
    }

    /// <summary>
    /// Does not set Vanish, so the popup can come back once the counter reaches 2 again.
    /// </summary>
    public void Later()
    {
        PlayerPrefs.SetInt("RatePopup", 0);
        if (GameObject.Find("RatePopup"))
        {
            GameObject.Find("RatePopup").GetComponent<RectTransform>().localScale = new Vector2(0, 0);
        }
    }
}
