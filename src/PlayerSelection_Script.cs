/*
 * Runs a five-slot character selection screen: a shared static index picks which entry of the
 * paired BIKEMeshObjs and Char arrays is shown, along with its name, speed, price and
 * speed-indicator objects. OnEnable and Update read the PlayerPrefs flag "isBIKE{index}Purchased"
 * to choose between the Play button and the Buy and video buttons, and Update also refreshes the
 * coin total every frame. UI buttons call BtnController with a string name, which routes to
 * cycling, purchase checks, the inventory view or the back menu. Purchase checks compare the
 * "TotalCoins" pref with a fixed price and hand that price to buyPopUP.BIKECost before the success
 * popup opens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class PlayerSelection_Script : MonoBehaviour
{
    /// <summary>
    /// Play, Buy and video buttons are toggled together as a set: exactly one of Play or the
    /// Buy-plus-video pair is active after every refresh.
    /// </summary>
    public GameObject buyButton;
    public GameObject playButton;
    public GameObject videobutton;
    /// <summary>
    /// Overwritten in OnEnable with this component's own GameObject, so hiding dogSelection hides
    /// this whole selection screen.
    /// </summary>
    public GameObject dogSelection;
    public GameObject buyPopUpSuccess;
    public GameObject buyPopUpFailed;
    public GameObject MyCamera;
    public GameObject loading;
  
    /// <summary>
    /// Set to an animation key for each index in showBIKEINFO; nothing in this class reads it back.
    /// </summary>
    public string animation_name;
    public GameObject menuObj;
    public GameObject menuObj1;
    /// <summary>
    /// Static, so every instance shares one selection and it keeps its value while this object is
    /// disabled and re-enabled; it starts at 0 and the cycling methods keep it within 0 to
    /// BIKEMeshObjs.Length - 1.
    /// </summary>
    public static int  BIKEIndex ;
    /// <summary>
    /// Paired with BIKEMeshObjs by index; Update and BtnController address slots 0 to 4 directly,
    /// so both arrays need at least five elements.
    /// </summary>
    public GameObject[] Char;
    public GameObject[] BIKEMeshObjs;
 
    public Text BIKEPriceDisplayText;
    public Text headingText;
    public Text totalScore;
    public Text infoText;
    private static Dictionary<string, int> SuperMovieCash;
    public static string loadedLevelName = null;
       
        /// <summary>
        /// Speed indicator objects; showBIKEINFO turns one on per index, except index 4, which
        /// shows both fastest and fastestz.
        /// </summary>
        public GameObject fast;
        public GameObject faster;
        public GameObject fastes;
        public GameObject fastest;
    public GameObject fastestz;
    public GameObject menu;
    public GameObject inventory;
    /// <summary>
    /// Time.timeScale is global, so a zero value left by another screen would otherwise freeze
    /// time-based behaviour here.
    /// </summary>
    void Start()
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// Runs each time the screen is activated, including when buyBack or BackFromInventory
    /// re-enable it.
    /// </summary>
    void OnEnable()
    {
        // Resets five PlayerPrefs flags to 0 on every activation; this class never reads them.
        PlayerPrefs.SetInt("GO1", 0);
                PlayerPrefs.SetInt("GO2", 0);
               PlayerPrefs.SetInt("GO3", 0);
                PlayerPrefs.SetInt("GO4", 0);
        PlayerPrefs.SetInt("GO5", 0);
        dogSelection = this.gameObject;

        // At index 0 the method stops here, so the button refresh and banner requests below are
        // skipped; Update still sets the buttons on the next frame.
        if (BIKEIndex == 0)
        {
            return;
        }


        // A missing key reads as 0, so any slot without a stored flag counts as not purchased.
        if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
        {
            playButton.SetActive(true);
            buyButton.SetActive(false);
            videobutton.SetActive(false);
        }
        else
        {
            buyButton.SetActive(true);
            playButton.SetActive(false);
            videobutton.SetActive(true);
        }
        // GameObject.Find only returns active objects, so with no active "banner" both ad calls
        // are skipped without error.
        if (GameObject.Find("banner"))
        {
            GameObject.Find("banner").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();

        }
        if (GameObject.Find("banner"))
        {
            GameObject.Find("banner").GetComponent<GoogleMobileAdsDemoScript>().ShowBanner();

        }
    }


   
    /// <summary>
    /// Runs every frame and overrides whatever button state showBIKEINFO or OnEnable left, so the
    /// purchase flag is the final authority on which buttons appear.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
        {
            playButton.SetActive(true);
            buyButton.SetActive(false);
            videobutton.SetActive(false);
        }
        else
        {
            buyButton.SetActive(true);
            playButton.SetActive(false);
            videobutton.SetActive(true);
        }


        // Shows the stored coin total, or 0 when the key has never been written.
        totalScore.text = PlayerPrefs.GetInt("TotalCoins") + "";
        // While the main menu is up, every branch hides all five meshes and characters regardless
        // of index, so nothing from this screen shows behind it.
        if (menuObj.activeInHierarchy)
        {



            if (BIKEIndex == 0)
            {
                BIKEMeshObjs[0].SetActive(false);
                Char[0].SetActive(false);
                BIKEMeshObjs[1].SetActive(false);
                BIKEMeshObjs[2].SetActive(false);
                BIKEMeshObjs[3].SetActive(false);
                BIKEMeshObjs[4].SetActive(false);
                Char[1].SetActive(false);
                Char[2].SetActive(false);
                Char[3].SetActive(false);
                Char[4].SetActive(false);
            }
            else if (BIKEIndex == 1)
            {
                BIKEMeshObjs[1].SetActive(false);
                Char[1].SetActive(false);
                BIKEMeshObjs[2].SetActive(false);
                BIKEMeshObjs[3].SetActive(false);
                BIKEMeshObjs[0].SetActive(false);
                BIKEMeshObjs[4].SetActive(false);
                Char[0].SetActive(false);
                Char[2].SetActive(false);
                Char[3].SetActive(false);
                Char[4].SetActive(false);
            }
            else if (BIKEIndex == 2)
            {
                BIKEMeshObjs[2].SetActive(false);
                Char[2].SetActive(false);
                BIKEMeshObjs[3].SetActive(false);
                BIKEMeshObjs[1].SetActive(false);
                BIKEMeshObjs[0].SetActive(false);
                BIKEMeshObjs[4].SetActive(false);
                Char[0].SetActive(false);
                Char[1].SetActive(false);
                Char[3].SetActive(false);
                Char[4].SetActive(false);
            }
            else if (BIKEIndex == 3)
            {
                BIKEMeshObjs[3].SetActive(false);
                Char[3].SetActive(false);
                BIKEMeshObjs[4].SetActive(false);
                BIKEMeshObjs[2].SetActive(false);
                BIKEMeshObjs[1].SetActive(false);
                BIKEMeshObjs[0].SetActive(false);
                Char[1].SetActive( false);
                Char[2].SetActive(false);
                Char[0].SetActive(false);
                Char[4].SetActive(false);
            }
            else if (BIKEIndex == 4)
            {
            BIKEMeshObjs[4].SetActive(false);
            Char[4].SetActive(false);
            BIKEMeshObjs[3].SetActive(false);
            BIKEMeshObjs[2].SetActive(false);
            BIKEMeshObjs[1].SetActive(false);
            BIKEMeshObjs[0].SetActive(false);
            Char[1].SetActive(false);
            Char[2].SetActive(false);
            Char[3].SetActive(false);
            Char[0].SetActive(false);
			}
        
      
        } 
     
            // With the menu hidden, only the selected slot's mesh and character stay active; an
            // index outside 0 to 4 matches no branch and leaves the models unchanged.
            if (!menuObj.activeInHierarchy)
        {

           
            
            if (BIKEIndex == 0)
            {
                BIKEMeshObjs[0].SetActive(true);
                Char[0].SetActive(true);
                BIKEMeshObjs[1].SetActive(false);
                BIKEMeshObjs[2].SetActive(false);
                BIKEMeshObjs[3].SetActive(false);
                BIKEMeshObjs[4].SetActive(false);
                Char[1].SetActive(false);
                Char[2].SetActive(false);
                Char[3].SetActive(false);
                Char[4].SetActive(false);
            }
            else if (BIKEIndex == 1)
            {
                BIKEMeshObjs[1].SetActive(true);
                Char[1].SetActive(true);
                BIKEMeshObjs[2].SetActive(false);
                BIKEMeshObjs[3].SetActive(false);
                BIKEMeshObjs[0].SetActive(false);
                BIKEMeshObjs[4].SetActive(false);
                Char[0].SetActive(false);
                Char[2].SetActive(false);
                Char[3].SetActive(false);
                Char[4].SetActive(false);
            }
            else if (BIKEIndex == 2)
            {
                BIKEMeshObjs[2].SetActive(true);
                Char[2].SetActive(true);
                BIKEMeshObjs[3].SetActive(false);
                BIKEMeshObjs[1].SetActive(false);
                BIKEMeshObjs[0].SetActive(false);
                BIKEMeshObjs[4].SetActive(false);
                Char[0].SetActive(false);
                Char[1].SetActive(false);
                Char[3].SetActive(false);
                Char[4].SetActive(false);
            }
            else if (BIKEIndex == 3)
            {
                BIKEMeshObjs[3].SetActive(true);
                Char[3].SetActive(true);
                BIKEMeshObjs[4].SetActive(false);
                BIKEMeshObjs[2].SetActive(false);
                BIKEMeshObjs[1].SetActive(false);
                BIKEMeshObjs[0].SetActive(false);
                Char[1].SetActive(false);
                Char[2].SetActive(false);
                Char[0].SetActive(false);
                Char[4].SetActive(false);
            }
            else if (BIKEIndex == 4)
            {
                BIKEMeshObjs[4].SetActive(true);
                Char[4].SetActive(true);
                BIKEMeshObjs[3].SetActive(false);
                BIKEMeshObjs[2].SetActive(false);
                BIKEMeshObjs[1].SetActive(false);
                BIKEMeshObjs[0].SetActive(false);
                Char[1].SetActive(false);
                Char[2].SetActive(false);
                Char[3].SetActive(false);
                Char[0].SetActive(false);
            }
       
        }

    }
  


    /// <summary>
    /// Receives the button name as a string; an unrecognised name matches no case and does nothing.
    /// </summary>
    public void BtnController(string btnName)
    {
       
       
        switch (btnName)
        {
            
            case "Next":
                showNextBIKE();
                break;
            case "Previous":
                showPreviousBIKE();
                break;
            // Opens the inventory and hides the selection screen, then turns the selected model to
            // a 225 degree yaw and moves it 5 units down local x.
            case "Play":
                if (GameObject.Find("banner"))
                {
                    GameObject.Find("banner").GetComponent<GoogleMobileAdsDemoScript>().HideBanner();

                }
                inventory.gameObject.SetActive(true);
                dogSelection.gameObject.SetActive(false);
                // The x offset here is undone by the +5 in BackFromInventory, so the two cases
                // must run in pairs: a model at x = 0 goes to -5 on Play and back to 0 on return.
                if (BIKEIndex == 0)
                {
                    BIKEMeshObjs[0].transform.localEulerAngles = new Vector3(0, 225, 0);
                    BIKEMeshObjs[0].transform.localPosition = new Vector3(BIKEMeshObjs[0].transform.localPosition.x - 5, BIKEMeshObjs[0].transform.localPosition.y, BIKEMeshObjs[0].transform.localPosition.z);
                }
                else if (BIKEIndex == 1)
                {
                    BIKEMeshObjs[1].transform.localEulerAngles = new Vector3(0, 225, 0);
                    BIKEMeshObjs[1].transform.localPosition = new Vector3(BIKEMeshObjs[1].transform.localPosition.x - 5, BIKEMeshObjs[1].transform.localPosition.y, BIKEMeshObjs[1].transform.localPosition.z);
                }
                else if (BIKEIndex == 2)
                {
                    BIKEMeshObjs[2].transform.localEulerAngles = new Vector3(0, 225, 0);
                    BIKEMeshObjs[2].transform.localPosition = new Vector3(BIKEMeshObjs[2].transform.localPosition.x - 5, BIKEMeshObjs[2].transform.localPosition.y, BIKEMeshObjs[2].transform.localPosition.z);
                }
                else if (BIKEIndex == 3)
                {
                    BIKEMeshObjs[3].transform.localEulerAngles = new Vector3(0, 225, 0);
                    BIKEMeshObjs[3].transform.localPosition = new Vector3(BIKEMeshObjs[3].transform.localPosition.x - 5, BIKEMeshObjs[3].transform.localPosition.y, BIKEMeshObjs[3].transform.localPosition.z);
                }
                else if (BIKEIndex == 4)
                {
                    BIKEMeshObjs[4].transform.localEulerAngles = new Vector3(0, 225, 0);
                    BIKEMeshObjs[4].transform.localPosition = new Vector3(BIKEMeshObjs[4].transform.localPosition.x - 5, BIKEMeshObjs[4].transform.localPosition.y, BIKEMeshObjs[4].transform.localPosition.z);
                }
                break;
            // Index 0 has no case in purchaseBIKEs, so pressing Buy on it does nothing.
            case "Buy":
                purchaseBIKEs();
                break;
            // Closes the not-enough-coins popup and returns to the selection screen that
            // purchaseBIKEs hid.
            case "buyBack":
                buyPopUpFailed.SetActive(false);
                dogSelection.gameObject.SetActive(true);


                break;

            // Reactivates both menu objects and hides this screen; once disabled, this component's
            // Update stops, so it no longer hides or shows models.
            case "Back":
                menuObj.SetActive(true);


                this.gameObject.SetActive(false);
                menuObj1.SetActive(true);
                break;

           

          
            // Shows the loading object and stores "New_GamePlay" in LevelSelection_Scriptupdate's
            // static field; no scene is loaded by this class itself.
            case "Inventory":
                loading.SetActive(true);
                LevelSelection_Scriptupdate.loadedLevelName = "New_GamePlay";
                this.gameObject.SetActive(false);
                break;
              // Reverses Play: shows the banner again, closes the inventory, re-enables this
              // screen (running OnEnable) and restores the model to a 145 degree yaw and +5 on
              // local x.
              case "BackFromInventory":
                if (GameObject.Find("banner"))
                {
                    GameObject.Find("banner").GetComponent<GoogleMobileAdsDemoScript>().ShowBanner();

                }
                    inventory.gameObject.SetActive(false);
                dogSelection.gameObject.SetActive(true);
                if (BIKEIndex == 0)
                {
                    BIKEMeshObjs[0].transform.localEulerAngles = new Vector3(0, 145, 0);
                    BIKEMeshObjs[0].transform.localPosition = new Vector3(BIKEMeshObjs[0].transform.localPosition.x + 5, BIKEMeshObjs[0].transform.localPosition.y, BIKEMeshObjs[0].transform.localPosition.z);
                }
                else if (BIKEIndex == 1)
                {
                    BIKEMeshObjs[1].transform.localEulerAngles = new Vector3(0, 145, 0);
                    BIKEMeshObjs[1].transform.localPosition = new Vector3(BIKEMeshObjs[1].transform.localPosition.x +5, BIKEMeshObjs[1].transform.localPosition.y, BIKEMeshObjs[1].transform.localPosition.z);
                }
                else if (BIKEIndex == 2)
                {
                    BIKEMeshObjs[2].transform.localEulerAngles = new Vector3(0, 145, 0);
                    BIKEMeshObjs[2].transform.localPosition = new Vector3(BIKEMeshObjs[2].transform.localPosition.x + 5, BIKEMeshObjs[2].transform.localPosition.y, BIKEMeshObjs[2].transform.localPosition.z);
                }
                else if (BIKEIndex == 3)
                {
                    BIKEMeshObjs[3].transform.localEulerAngles = new Vector3(0, 145, 0);
                    BIKEMeshObjs[3].transform.localPosition = new Vector3(BIKEMeshObjs[3].transform.localPosition.x + 5, BIKEMeshObjs[3].transform.localPosition.y, BIKEMeshObjs[3].transform.localPosition.z);
                }
                else if (BIKEIndex == 4)
                {
                    BIKEMeshObjs[4].transform.localEulerAngles = new Vector3(0, 145, 0);
                    BIKEMeshObjs[4].transform.localPosition = new Vector3(BIKEMeshObjs[4].transform.localPosition.x + 5, BIKEMeshObjs[4].transform.localPosition.y, BIKEMeshObjs[4].transform.localPosition.z);
                }
                break;

            // Moves the "Betting" object's RectTransform to its parent's local origin, which is
            // only possible if that object is currently active.
            case "EnableBetting":
                if (GameObject.Find("Betting") && GameObject.Find("Betting"))
                {
                    GameObject.Find("Betting").GetComponent<RectTransform>().localPosition = new Vector2(0, 0);
                }
                break;
        
          
        }
      
    }
   
    /// <summary>
    /// Wraps past the end: with five meshes, index 4 becomes 5, which is greater than 4, so it
    /// resets to 0.
    /// </summary>
    void showNextBIKE()
    {

        BIKEIndex++;
        if (BIKEIndex > (BIKEMeshObjs.Length - 1))
        {
            BIKEIndex = 0;
        }
        // The newly selected mesh is switched on at once; the previous one stays visible until the
        // next Update hides non-selected slots, and only while menuObj is inactive.
        BIKEMeshObjs[BIKEIndex].SetActive(true);
        showBIKEINFO();
    }

    /// <summary>
    /// Wraps before the start: index 0 becomes -1 and is reset to BIKEMeshObjs.Length - 1, which is
    /// 4 with five meshes.
    /// </summary>
    void showPreviousBIKE()
    {
        BIKEIndex--;
        if (BIKEIndex < 0)
        {
            BIKEIndex = (BIKEMeshObjs.Length - 1);
        }

        BIKEMeshObjs[BIKEIndex].SetActive(true);

        showBIKEINFO();

    }

    /// <summary>
    /// Fills the name, speed, price and indicator UI for the current index; an index outside 0 to 4
    /// leaves all of it unchanged.
    /// </summary>
    void showBIKEINFO()
    {
        switch (BIKEIndex)
        {
            // Slot 0 is the free one, so Play is shown without checking a purchase flag here,
            // although Update re-evaluates the flag on the next frame.
            case 0:
                animation_name = "dog1";
                infoText.text = "Speed  :  Medium";
                headingText.text = "Belgium Shepherd ";
                BIKEPriceDisplayText.text = "Free";

                fast.SetActive(true);
                faster.SetActive(false);
                fastes.SetActive(false);
                fastest.SetActive(false);
                fastestz.SetActive(false);
               

                playButton.SetActive(true);
                buyButton.SetActive(false);
                videobutton.SetActive(false);

                break;


            // Paid slots show Play only when their "isBIKE{index}Purchased" flag equals 1; any
            // other stored value counts as not bought.
            case 1:
                animation_name = "dog2";
                infoText.text = "Speed  :  Fast";
                headingText.text = "Chart";

                BIKEPriceDisplayText.text = "\t  1000$";


                fast.SetActive(false);
                faster.SetActive(true);
                fastes.SetActive(false);
                fastest.SetActive(false);
                fastestz.SetActive(false);

                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    videobutton.SetActive(false);
                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                    videobutton.SetActive(true);
                }

                break;

            case 2:
                animation_name = "dog3";
                infoText.text = "Speed  :  Faster";
                headingText.text = "Dalmatian";

                BIKEPriceDisplayText.text = "\t  3000$";


                fast.SetActive(false);
                faster.SetActive(false);
                fastes.SetActive(true);
                fastest.SetActive(false);
                fastestz.SetActive(false);
                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    videobutton.SetActive(false);
                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                    videobutton.SetActive(true);
                }

                break;

            case 3:
                animation_name = "dog4";
                infoText.text = "Speed  :  Fastest";
                headingText.text = "Dobermman";

                BIKEPriceDisplayText.text = "\t  5000$";


                fast.SetActive(false);
                faster.SetActive(false);
                fastes.SetActive(false);
                fastest.SetActive(true);
                fastestz.SetActive(false);
                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    videobutton.SetActive(false);
                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                    videobutton.SetActive(true);
                }

                break;

            // Shares the "Fastest" speed text with index 3, and is distinguished by the extra
            // fastestz indicator being turned on.
            case 4:
                animation_name = "dog5";
                infoText.text = "Speed  :  Fastest";
                headingText.text = "Eagle Eyed";

                BIKEPriceDisplayText.text = "\t  10000$";
               

                fast.SetActive(false);
                faster.SetActive(false);
                fastes.SetActive(false);
                fastest.SetActive(true);
                fastestz.SetActive(true);
                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                    videobutton.SetActive(false);
                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                    videobutton.SetActive(true);
                }

                break;

        }
    }



    /// <summary>
    /// Only checks affordability and opens a popup; it neither deducts coins nor sets the purchase
    /// flag, which is left to whatever handles the success popup.
    /// </summary>
    void purchaseBIKEs()
    {

        // Prices by index are 1000, 3000, 5000 and 10000; for example, with 2500 coins at index 2,
        // 2500 >= 3000 fails and the failed popup opens.
        switch (BIKEIndex)
        {
            case 1:


                // The check is inclusive, so exactly 1000 coins is enough; a missing "TotalCoins"
                // key reads as 0 and always fails.
                if (PlayerPrefs.GetInt("TotalCoins") >= 1000)
                {
                    // The price is stored in a static field before the success popup is activated,
                    // so that popup can read the cost as soon as it is enabled.
                    buyPopUP.BIKECost = 1000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.gameObject.SetActive(false);
                }
                else
                {

                    // Both outcomes hide the selection screen; the "buyBack" button is what
                    // reopens it from the failed popup.
                    buyPopUpFailed.SetActive(true);
                    dogSelection.gameObject.SetActive(false);

                }


                break;

            case 2:
                if (PlayerPrefs.GetInt("TotalCoins") >= 3000)
                {
                    buyPopUP.BIKECost = 3000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.gameObject.SetActive(false);
                }
                else
                {

                    buyPopUpFailed.SetActive(true);
                    dogSelection.gameObject.SetActive(false);

                }


                break;

            case 3:
                if (PlayerPrefs.GetInt("TotalCoins") >= 5000)
                {
                    buyPopUP.BIKECost = 5000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.gameObject.SetActive(false);
                }
                else
                {

                    buyPopUpFailed.SetActive(true);
                    dogSelection.gameObject.SetActive(false);

                }


                break;
            case 4:
                if (PlayerPrefs.GetInt("TotalCoins") >= 10000)
                {
                    buyPopUP.BIKECost = 10000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.gameObject.SetActive(false);
                }
                else
                {

                    buyPopUpFailed.SetActive(true);
                    dogSelection.gameObject.SetActive(false);

                }


                break;


        }

    }



}
