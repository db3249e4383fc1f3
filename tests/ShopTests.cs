/*
 * These tests check dog prices, the success and failure popups, and wrapping between the five dogs
 * with what each one shows. They also check when the dogs and the banner are visible on the
 * selection screen. Coins and purchase flags are read back from PlayerPrefs, where
 * isBIKE<n>Purchased marks dog n as bought.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Game
{
    [Fact]
    public void BuyingADogTakesItsPriceAndMarksItBought()
    {
        PlayerPrefs.SetInt("TotalCoins", 1500);
        // Dog 1 costs 1000, so 1500 coins leave 500.
        Run("click LevelSelection QuickRace", "click DogSelection BtnController Next", "click DogSelection BtnController Buy");

        Assert.True(Active("BuyPopUpSuccess"));
        Assert.False(Active("DogSelection"));
        Assert.Equal(500, Pref("TotalCoins"));
        Assert.Equal(1, Pref("isBIKE1Purchased"));

        Run("click BuyPopUpSuccess Back");
        Assert.True(Active("DogSelection"));
        // After a purchase, the dog shows the play button instead of the buy button.
        Assert.True(Active("PlayButton"));
        Assert.False(Active("BuyButton"));
    }

    [Theory]
    [InlineData(1, 1000)]
    [InlineData(2, 3000)]
    [InlineData(3, 5000)]
    [InlineData(4, 10000)]
    public void EachDogNeedsItsPriceInCoins(int dog, int price)
    {
        PlayerSelection_Script.BIKEIndex = dog;
        // One coin short fails and leaves the dog unbought; exactly the price succeeds and leaves
        // 0, so having coins equal to the price is enough.
        PlayerPrefs.SetInt("TotalCoins", price - 1);
        Run("click LevelSelection QuickRace", "click DogSelection BtnController Buy");
        Assert.True(Active("BuyPopUpFailed"));
        Assert.Equal(0, Pref("isBIKE" + dog + "Purchased"));

        Run("click DogSelection BtnController buyBack");
        Assert.False(Active("BuyPopUpFailed"));
        Assert.True(Active("DogSelection"));
        PlayerPrefs.SetInt("TotalCoins", price);
        Run("click DogSelection BtnController Buy");
        Assert.True(Active("BuyPopUpSuccess"));
        Assert.Equal(0, Pref("TotalCoins"));
        Assert.Equal(1, Pref("isBIKE" + dog + "Purchased"));
    }

    [Fact]
    public void BuyOnTheFreeDogDoesNothing()
    {
        PlayerPrefs.SetInt("TotalCoins", 20000);
        // Dog 0 is free, so Buy opens no popup and takes no coins, even with 20000.
        Run("click LevelSelection QuickRace", "click DogSelection BtnController Buy");
        Assert.True(Active("DogSelection"));
        Assert.False(Active("BuyPopUpSuccess"));
        Assert.False(Active("BuyPopUpFailed"));
        Assert.Equal(20000, Pref("TotalCoins"));
    }

    [Fact]
    public void NextAndPreviousWrapOverFiveDogsWithTheirInfoAndButtons()
    {
        PlayerPrefs.SetInt("TotalCoins", 250);
        // Previous from dog 0 wraps to dog 4, and Next from 4 wraps to 0; each dog swaps its name,
        // speed, price, models and buttons, and an unbought dog shows the buy and video buttons.
        Run("click LevelSelection QuickRace", "click DogSelection BtnController Previous");
        Assert.Equal(4, PlayerSelection_Script.BIKEIndex);
        Assert.Equal("Eagle Eyed", Text("DogName"));
        Assert.Equal("Speed  :  Fastest", Text("Speed"));
        Assert.Equal("\t  10000$", Text("Price"));
        Assert.Equal("250", Text("Coins"));
        Assert.True(Active("Fastest") && Active("Fastestz") && !Active("Fast"));
        Assert.True(Active("BuyButton") && Active("VideoButton") && !Active("PlayButton"));
        Assert.True(Active("EagleEyed") && Active("Rider4") && !Active("Shepherd"));

        Run("click DogSelection BtnController Next");
        Assert.Equal(0, PlayerSelection_Script.BIKEIndex);
        Assert.Equal("Free", Text("Price"));
        Assert.True(Active("Fast") && !Active("Fastest"));
        Assert.True(Active("PlayButton") && !Active("BuyButton"));
        Assert.True(Active("Shepherd") && !Active("EagleEyed"));
    }

    [Fact]
    public void DogsHideWhileTheMenuShows()
    {
        Run("click LevelSelection QuickRace");
        Assert.True(Active("Shepherd"));
        Run("click LevelSelection Back");
        // Going back to the menu hides the dog models.
        Assert.False(Active("Shepherd"));
        Assert.False(Active("Rider0"));
    }

    [Fact]
    public void SelectionShowsTheBannerForAPaidDogOnly()
    {
        Run("click LevelSelection QuickRace");
        // Dog 0 shows no banner; opening selection again with dog 2 shows one.
        Assert.Equal(0, Printed("[AdMob] banner shown"));
        PlayerSelection_Script.BIKEIndex = 2;
        Run("click DogSelection BtnController Back", "click Menu BtnController Play");
        Assert.Equal(1, Printed("[AdMob] banner shown"));
    }
}
