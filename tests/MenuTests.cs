/*
 * These tests drive clicks, keys and waits in the menu scene and check panel visibility,
 * PlayerPrefs values, static selection fields, object scales and printed output. They cover
 * start-up flags, the rate popup counter and its lasting hide flag, and mode choice. They also
 * cover the coin and rewarded-video panels, the inventory view and the loading step. A scale of 0
 * means a popup is hidden, and a non-zero scale means it is shown.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : Game
{
    const string StorePage = "OpenURL https://play.google.com/store/apps/details?id=com.example.game";

    [Fact]
    public void MainMenuMarksDogZeroBoughtOpensSelectionAndStoreAndQuits()
    {
        // BetMode is set first so that the start-up reset to 0 can be seen.
        PlayerPrefs.SetInt("BetMode", 1);
        Assert.True(Host.Run("wait 0.1"));
        Assert.Equal(1, Pref("isBIKE0Purchased"));
        Assert.Equal(0, Pref("BetMode"));

        // After Escape, Host.Run reports false, which this test treats as quitting; each of the
        // three clicks then prints one store or developer page line, and Play opens dog selection.
        Assert.False(Host.Run("key Escape"));
        Run("click Menu BtnController Rate", "click Menu BtnController More", "click Menu BtnController Play");
        Assert.Equal(1, Printed(StorePage));
        Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/developer?id=Example+Publisher"));
        Assert.True(Active("DogSelection"));
        Assert.False(Active("Menu"));
        Assert.False(Active("MenuObject"));
    }

    [Theory]
    [InlineData(1, 0f)]
    [InlineData(2, 0.75f)]
    public void RatePopupShowsFromTheSecondCountWithTheDailyBonus(int count, float scale)
    {
        // A stored count of 1 leaves the popup at scale 0, while 2 shows it at 0.75; the daily
        // bonus shows at 0.75 in both cases.
        PlayerPrefs.SetInt("RatePopup", count);
        Run("wait 0.1");
        Assert.Equal(scale, Get("RatePopup").transform.localScale.x);
        Assert.Equal(0.75f, Get("DailyBonus").transform.localScale.x);
    }

    [Fact]
    public void RatePopupLaterResetsTheCountAndYesOrNoHideItForGood()
    {
        PlayerPrefs.SetInt("RatePopup", 2);
        // Later hides the popup and zeroes the counter without setting Vanish, so the popup can
        // return.
        Run("wait 0.1", "click Menu Later");
        Assert.Equal(0f, Get("RatePopup").transform.localScale.x);
        Assert.Equal(0, Pref("RatePopup"));
        Assert.Equal(0, Pref("Vanish"));

        // Yes opens the store page once and sets Vanish; after a restart with count 3, the popup
        // stays hidden and the counter is zeroed.
        Run("click Menu Yes");
        Assert.Equal(1, Printed(StorePage));
        Assert.Equal(1, Pref("Vanish"));
        PlayerPrefs.SetInt("RatePopup", 3);
        Host.Start();
        Run("wait 0.1");
        Assert.Equal(0f, Get("RatePopup").transform.localScale.x);
        Assert.Equal(0, Pref("RatePopup"));

        // Vanish is cleared again so that No can be seen to set it by itself.
        PlayerPrefs.SetInt("Vanish", 0);
        Run("click Menu No");
        Assert.Equal(1, Pref("Vanish"));
    }

    [Fact]
    public void ModeChoiceOpensItsScreenAndGoFlagsFollowTheDog()
    {
        Run("click LevelSelection Tournament");
        Assert.True(Active("TournamentPanel"));
        Assert.False(Active("Menu"));
        Assert.False(Active("MenuObject"));
        Assert.Equal("Tournament", LevelSelection_Scriptupdate.modeSelection);
        // Round is set to 1 when none is stored; the next test shows that a stored round is kept.
        Assert.Equal(1, Pref("round"));

        Run("click LevelSelection Back");
        Assert.False(Active("TournamentPanel"));
        Assert.True(Active("Menu"));
        Assert.True(Active("MenuObject"));

        // Clearing modeSelection proves that HurdleMode sets it to Tournament itself.
        LevelSelection_Scriptupdate.modeSelection = null;
        Run("click LevelSelection HurdleMode");
        Assert.True(Active("TournamentPanel"));
        Assert.Equal("Tournament", LevelSelection_Scriptupdate.modeSelection);

        Run("click LevelSelection BetMode");
        Assert.Equal(1, Pref("BetMode"));
        Assert.True(Active("DogSelection"));

        // Previous from the first dog wraps to the last; after that, GO5 is set while GO1 stays 0.
        Run("click LevelSelection QuickRace", "click DogSelection BtnController Previous");
        Assert.Equal("QuickRace", LevelSelection_Scriptupdate.modeSelection);
        Assert.Equal("dog", LevelSelection_Scriptupdate.nextLevel);
        Assert.Equal("New_GamePlay", LevelSelection_Scriptupdate.loadedLevelName);
        Assert.Equal(1, Pref("GO5"));
        Assert.Equal(0, Pref("GO1"));
    }

    [Fact]
    public void ChoosingTheTournamentKeepsAStoredRound()
    {
        PlayerPrefs.SetInt("round", 3);
        Run("click LevelSelection HurdleMode");
        Assert.Equal(3, Pref("round"));
    }

    [Fact]
    public void CoinPanelsOpenAndClose()
    {
        Run("click LevelSelection QuickRace", "click LevelSelection buycoin");
        Assert.True(Active("BuyCoin"));
        Run("click LevelSelection coinback");
        Assert.False(Active("BuyCoin"));
        Assert.True(Active("DogSelection"));
        Run("click LevelSelection mainmnu");
        Assert.True(Active("BuyCoin"));
        // FailCoin is switched on by hand so that mainmnuno has something to hide.
        Get("FailCoin").SetActive(true);
        Run("click LevelSelection mainmnuno");
        Assert.False(Active("FailCoin"));
    }

    [Fact]
    public void RewardedVideoPaysSixtyCoinsAndUnlocksTheShownDog()
    {
        // Next moves to dog 1, so the reward adds 60 coins and marks only that dog as bought.
        Run("click LevelSelection QuickRace", "click DogSelection BtnController Next", "click LevelSelection buycoin", "click LevelSelection ShowAd");
        Assert.Equal(60, Pref("TotalCoins"));
        Assert.Equal(1, Pref("isBIKE1Purchased"));
        Assert.Equal(0, Pref("isBIKE2Purchased"));
        Assert.False(Active("BuyCoin"));
        // The congratulation popup is at full scale right after the reward and back to 0 after 2.1
        // s.
        Assert.Equal(1f, Get("congo").transform.localScale.x);
        Run("wait 2.1");
        Assert.Equal(0f, Get("congo").transform.localScale.x);
    }

    [Fact]
    public void WithNoAdReadyFailVideoShowsForTwoSeconds()
    {
        // The first wait lets start-up run before the ad system is marked uninitialised.
        Run("wait 0.1");
        Advertisement.isInitialized = false;
        Run("click LevelSelection ShowAd");
        Assert.Equal(1f, Get("failvideo").transform.localScale.x);
        Assert.Equal(0, Pref("TotalCoins"));
        Run("wait 2.1");
        Assert.Equal(0f, Get("failvideo").transform.localScale.x);
    }

    [Fact]
    public void InventoryTurnsTheDogAndLoadingStartsTheRace()
    {
        PlayerSelection_Script.BIKEIndex = 1;
        Run("click LevelSelection QuickRace", "click DogSelection BtnController Play");
        var dog = Get("Chart").transform;
        Assert.True(Active("Inventory"));
        Assert.False(Active("DogSelection"));
        // Opening the inventory turns the dog model to 225 degrees and moves it to x -5; going
        // back restores 145 and 0.
        Assert.Equal(225f, dog.localEulerAngles.y);
        Assert.Equal(-5f, dog.localPosition.x);
        Assert.Equal(1, Printed("[AdMob] banner hidden"));

        Run("click DogSelection BtnController BackFromInventory");
        Assert.False(Active("Inventory"));
        Assert.True(Active("DogSelection"));
        Assert.Equal(145f, dog.localEulerAngles.y);
        Assert.Equal(0f, dog.localPosition.x);
        // The count is two because a banner was already shown when dog 1, a paid dog, was
        // selected.
        Assert.Equal(2, Printed("[AdMob] banner shown"));

        // Loading is visible at 1.9 s, but the level changes only by 2.1 s.
        Run("click DogSelection BtnController Inventory", "wait 1.9");
        Assert.True(Active("Loading"));
        Assert.Equal(0, Application.loadedLevel);
        Run("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BackReturnsToTheMenuAndEnableBettingCentresBetting()
    {
        Run("click LevelSelection QuickRace", "click DogSelection BtnController EnableBetting");
        Assert.Equal(0f, Get("Betting").transform.localPosition.y);
        Run("click DogSelection BtnController Back");
        Assert.True(Active("Menu"));
        Assert.True(Active("MenuObject"));
        Assert.False(Active("DogSelection"));
    }
}
