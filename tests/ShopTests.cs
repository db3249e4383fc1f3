using UnityEngine;
using Xunit;

public class ShopTests : Game
{
    [Fact]
    public void BuyingADogTakesItsPriceAndMarksItBought()
    {
        PlayerPrefs.SetInt("TotalCoins", 1500);
        Run("click LevelSelection QuickRace", "click DogSelection BtnController Next", "click DogSelection BtnController Buy");

        Assert.True(Active("BuyPopUpSuccess"));
        Assert.False(Active("DogSelection"));
        Assert.Equal(500, Pref("TotalCoins"));
        Assert.Equal(1, Pref("isBIKE1Purchased"));

        Run("click BuyPopUpSuccess Back");
        Assert.True(Active("DogSelection"));
        Assert.True(Active("PlayButton"));
        Assert.False(Active("BuyButton"));
    }
}
