/*
 * Each test starts a race through the base helper, then sends finish-line touches, inputs and
 * waits. It checks GuiController's static flags, stored coins, levels and rounds, panel visibility
 * and printed ad lines. A finish place depends on how many rival crossings come before the
 * player's. The countdown in BombDisposeTimer.activationTime feeds a time bonus of ten coins per
 * whole second left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Game
{
    [Fact]
    public void RaceStartResetsStoresTheDogAndTypesTheObjective()
    {
        PlayerSelection_Script.BIKEIndex = 2;
        PlayerPrefs.SetInt("SelectLevel", 9);
        GuiController.gameOver = GuiController.missionComplete = GuiController.pause = true;
        Race();
        Assert.False(GuiController.gameOver || GuiController.missionComplete || GuiController.pause);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(7, Pref("SelectLevel"));
        Assert.Equal(2, Pref("SelectDog"));
        Assert.True(Active("DogWorld") && Active("Player2") && !Active("Player0"));
        Assert.Equal("Quick Race", Text("LevelName"));
        Assert.Equal("0/1", Text("LapCounter"));

        // Index 7 is used because a stored level of 9 is lowered to 7 when the race starts.
        var message = Get("GuiController").GetComponent<GuiController>().message[7];
        var typed = Text("ObjectiveText");
        Run("wait 1");
        // The objective is typed out: the text read before the wait is a prefix of the message,
        // one second adds four or five characters, and after fifteen more seconds the whole
        // message shows.
        Assert.StartsWith(typed, message);
        Assert.InRange(Text("ObjectiveText").Length, typed.Length + 4, typed.Length + 5);
        Run("wait 15");
        Assert.Equal(message, Text("ObjectiveText"));
    }

    [Fact]
    public void BetModeOnAFreshStartRunsASingleRace()
    {
        // Both statics are cleared to mimic a fresh start, where BetMode must still set up a quick
        // race that ends after one player crossing.
        LevelSelection_Scriptupdate.nextLevel = LevelSelection_Scriptupdate.modeSelection = null;
        Run("click LevelSelection BetMode", "click DogSelection BtnController Inventory", "wait 2.2");
        Assert.True(Active("DogWorld") && Get("Player0").GetComponent<Animation>().IsPlaying("run"));
        Assert.Equal("Quick Race", Text("LevelName"));
        Cross("Player0");
        Run("wait 2.1");
        Assert.True(GuiController.missionComplete);
    }

    [Theory]
    [InlineData("key LeftShift")]
    [InlineData("swipe 200 400 200 100")]
    [InlineData("swipe 400 300 100 300")]
    [InlineData("swipe 100 300 400 300")]
    public void AttackJumpsWithABarkThenRunsAgain(string command)
    {
        Race();
        attack.isAttack = false;
        var animation = Get("Player0").GetComponent<Animation>();
        Run(command);
        Assert.True(animation.IsPlaying("Attack Jump"));
        // The key, an up swipe, a left swipe and a right swipe each start the jump with a single
        // bark.
        Assert.True(attack.isAttack);
        Assert.Equal(1, Printed("Player0 plays sound bark"));

        Run("wait 1.1");
        Assert.True(animation.IsPlaying("run"));
        // After the jump, isAttack stays true only for the key; swipe attacks clear it.
        Assert.Equal(command.StartsWith("key"), attack.isAttack);
        Assert.DoesNotContain("has no method", output.ToString());
    }

    [Fact]
    public void PlayerThroughTheGateRemovesItAndHidesTheSign()
    {
        Race();
        // A rival passing the gate leaves the gate and its sign in place; only the player removes
        // them.
        Run("touch GateTrigger Dog1");
        Assert.NotNull(GameObject.Find("Start_Gate"));
        Assert.True(Active("GateSign"));
        Run("touch GateTrigger Player0");
        Assert.Null(GameObject.Find("Start_Gate"));
        Assert.False(Active("GateSign"));
    }

    [Fact]
    public void IntroMusicStartsAfterThreeSecondsAndTheIntroCameraDropsAtSeventeen()
    {
        Race();
        var music = Get("Main Camera").GetComponent<AudioSource>();
        var intro = Get("IntroCamera").GetComponent<Camera>();
        // Times count from when Race returns: the music starts between 2.5 and 3.0 s, and the
        // intro camera depth is 1 at 14.3 s, 0 at 15.3 and 16.3 s, and -1 at 17.3 s.
        Run("wait 2.5");
        Assert.False(music.isPlaying);
        Run("wait 0.5");
        Assert.True(music.isPlaying);
        Run("wait 11.3");
        Assert.Equal(1f, intro.depth);
        Run("wait 1");
        Assert.Equal(0f, intro.depth);
        Run("wait 1");
        Assert.Equal(0f, intro.depth);
        Run("wait 1");
        Assert.Equal(-1f, intro.depth);
    }

    [Fact]
    public void FifthRivalCrossingFirstIsGameOverAndTheFinishStopsCounting()
    {
        Race();
        // Four rival crossings are safe and the fifth ends the race; the player's later crossing
        // is not counted, so the counter stays at 5.
        Cross("Dog1", 4);
        Assert.False(GuiController.gameOver);
        Cross("Dog2");
        Assert.True(GuiController.gameOver);
        Assert.True(Active("GameOverPanel") && Active("EndCamera") && !Active("GamePlayPanel"));
        Assert.Equal("you finished last!!!", Text("Reason"));
        Assert.Equal(1, Printed("[AdMob] interstitial shown"));

        Cross("Player0");
        Assert.Equal(5, Knockout_Dogs.Counter);
        Assert.False(GuiController.missionComplete);
    }

    [Theory]
    [InlineData(0, "Gold", 3)]
    [InlineData(1, "Silver", 2)]
    [InlineData(2, "Bronze", 1)]
    [InlineData(3, null, 0)]
    public void PlayerCrossingIsMissionCompleteWithItsPlaceAndPay(int rivalsFirst, string trophy, int stars)
    {
        Race();
        // Each rival crossing first drops the player one place: 0 gives gold and three stars, and
        // 3 gives no medal and no star.
        Cross("Dog1", rivalsFirst);
        Cross("Player0");
        Assert.True(GuiController.missionComplete);
        // Time left is read right after the crossing and truncated to whole seconds at ten coins
        // each; with no stored level the level bonus is 500, so 45.8 s left would pay 950.
        var timeLeft = (int)BombDisposeTimer.activationTime;
        Run("wait 5.2");
        Assert.True(Active("MissionCompletePanel"));
        Assert.Equal(500 + timeLeft * 10, Pref("TotalCoins"));
        Assert.Equal(1, Pref("SelectLevel"));
        Assert.Equal(1, Pref("Level2"));
        foreach (var medal in new[] { "Gold", "Silver", "Bronze" }) Assert.Equal(medal == trophy, Active(medal));
        Assert.Equal(stars, new[] { "Star1", "Star2", "Star3" }.Count(Active));
        Assert.Equal(1, Printed("[AdMob] interstitial shown"));
    }

    [Theory]
    [InlineData(1, 1000, 2)]
    [InlineData(3, 2000, 4)]
    [InlineData(9, 2000, 8)]
    public void MissionPaysTheLevelBonusWithTheTimeBonusAndUnlocksTheNextLevel(int level, int bonus, int next)
    {
        // Level 1 pays 1000 and level 3 pays 2000; level 9 is lowered to 7, so it also pays 2000,
        // moves on to 8 and unlocks Level9.
        PlayerPrefs.SetInt("SelectLevel", level);
        Race();
        Cross("Player0");
        var timeLeft = (int)BombDisposeTimer.activationTime;
        Run("wait 2.1");
        Assert.Equal(bonus + timeLeft * 10, Pref("TotalCoins"));
        Assert.Equal(bonus.ToString(), Text("MissionBonus"));
        Assert.Equal(next, Pref("SelectLevel"));
        Assert.Equal(1, Pref("Level" + (next + 1)));
    }

    [Fact]
    public void NextRaceInTheSessionGetsItsPlaceAgain()
    {
        Race();
        Cross("Player0");
        // A second win in the same session must again record first place and gold, so the place is
        // not carried over.
        Run("wait 2.1", "click GuiController BtnController Next", "wait 0.1");
        Cross("Player0");
        Run("wait 4.2");
        Assert.Equal(1, PlayerDogActive.dogposition);
        Assert.True(Active("Gold"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void TournamentRoundLosesOnceSixMinusTheRoundHaveCrossed(int round)
    {
        PlayerPrefs.SetInt("round", round);
        Race("Tournament");
        Assert.Equal("Tournament", Text("LevelName"));
        // Round r loses once 6 - r rivals have crossed; in round 3, two crossings are safe and the
        // third ends it.
        Cross("Dog1", 5 - round);
        Assert.False(GuiController.gameOver);
        Cross("Dog2");
        Assert.True(GuiController.gameOver);
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(4, 5)]
    [InlineData(5, 5)]
    public void TournamentWinMovesTheRoundOnUpToFive(int stored, int next)
    {
        // With nothing stored, choosing the tournament starts at round 1, so a win stores 2; round
        // 5 stays at 5.
        if (stored > 0) PlayerPrefs.SetInt("round", stored);
        Race("Tournament");
        Cross("Player0");
        Run("wait 2.1");
        Assert.True(GuiController.missionComplete);
        Assert.Equal(next, Pref("round"));
    }

    [Fact]
    public void RaceTimerCountsDownUntilTheRaceIsDecidedAndShowsTimesTen()
    {
        Race();
        BombDisposeTimer.activationTime = 0.5f;
        Run("wait 1");
        Assert.Equal(0f, BombDisposeTimer.activationTime);
        BombDisposeTimer.activationTime = 30.5f;
        Run("wait 1");
        Assert.Equal(29.5f, BombDisposeTimer.activationTime, 3);
        // Crossing stops the countdown; 29.5 s truncates to 29, and the time bonus shows 290.
        Cross("Player0");
        var left = BombDisposeTimer.activationTime;
        Run("wait 1");
        Assert.Equal(left, BombDisposeTimer.activationTime);
        Assert.Equal("290", Text("TimeBonus"));
    }

    [Fact]
    public void PauseFreezesTimeWithAnAdAndResumeRestoresIt()
    {
        Race();
        Run("click GuiController BtnController Pause");
        Assert.True(Active("PausePanel") && !Active("GamePlayPanel"));
        Assert.Equal(0f, Time.timeScale);
        // Pausing shows one interstitial from the second ad network, and the timer does not move
        // while paused.
        Assert.Equal(1, Printed("[Heyzap] interstitial shown"));
        var left = BombDisposeTimer.activationTime;
        Run("wait 1");
        Assert.Equal(left, BombDisposeTimer.activationTime);

        Run("click GuiController BtnController Resume");
        Assert.True(Active("GamePlayPanel") && !Active("PausePanel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData("pause", "Restart", 1, 0)]
    [InlineData("pause", "Menu", 0, 1)]
    [InlineData("over", "Restart", 1, 0)]
    [InlineData("over", "Menu", 0, 1)]
    [InlineData("complete", "Next", 1, 0)]
    [InlineData("complete", "Menu", 0, 1)]
    public void PanelButtonsLoadTheirSceneAndCountTowardsTheRatePopup(string panel, string button, int level, int ratePopup)
    {
        Race();
        var old = Get("GuiController");
        if (panel == "pause") Run("click GuiController BtnController Pause");
        if (panel == "over") Cross("Dog1", 5);
        if (panel == "complete")
        {
            Cross("Player0");
            Run("wait 2.1");
        }
        Run("click GuiController BtnController " + button);
        // A destroyed Unity object converts to false, so the old controller must be gone after the
        // scene load.
        Assert.False((bool)old);
        Assert.Equal(level, Application.loadedLevel);
        // Only Menu counts towards the rate popup, taking the count from 0 to 1; every button
        // leaves time scale at 1.
        Assert.Equal(ratePopup, Pref("RatePopup"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EnemyTouchedByThePlayerDuringAnAttackDies()
    {
        Race();
        var enemy = Get("Enemy");
        var animator = enemy.GetComponent<Animator>();
        // A touch without an attack does not kill the enemy; during the jump it does so within 0.4
        // s, disabling its AI, agent and collision scripts and completing the mission.
        Run("touch Enemy Player0");
        Assert.False(animator.GetBool("IDleDie"));

        Run("key LeftShift", "touch Enemy Player0", "wait 0.4");
        Assert.True(animator.GetBool("IDleDie"));
        Assert.False(animator.GetBool("IDleRun"));
        Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
        Assert.False(enemy.GetComponent<EnemyAI>().enabled || enemy.GetComponent<NavMeshAgent>().enabled || enemy.GetComponent<CollisionDetection>().enabled);
        Assert.True(GuiController.missionComplete);
    }

    [Fact]
    public void EnemyReachingTheDestinationIsGameOver()
    {
        Race();
        Run("touch Enemy Destination");
        Assert.True(GuiController.gameOver);
        Assert.Equal("Enemy escaped !", Text("Reason"));
        Assert.Null(GameObject.Find("Enemy"));
    }

    [Fact]
    public void PodiumDogCyclesItsPoseEveryNineSeconds()
    {
        Race();
        var pose = Get("DogFinalPosition").transform;
        // The pose flips to -90 on x between 8.5 and 9.5 s, is back to 0 by 12.5 s and flips again
        // by 18.5 s.
        Run("wait 8.5");
        Assert.Equal(0f, pose.localEulerAngles.x);
        Run("wait 1");
        Assert.Equal(-90f, pose.localEulerAngles.x);
        Assert.Equal(90f, pose.localEulerAngles.y);
        Run("wait 3");
        Assert.Equal(0f, pose.localEulerAngles.x);
        Run("wait 6");
        Assert.Equal(-90f, pose.localEulerAngles.x);
    }

    [Fact]
    public void LoadingSpinnerShowsTheInterstitialAndLoadsTheChosenScene()
    {
        Race();
        LevelSelection_Scriptupdate.loadedLevelName = "New_Menu";
        Get("LoadingPanel").SetActive(true);
        // After 1.1 s the interstitial has been shown but the race level is still loaded; the
        // chosen menu scene loads by 2.1 s.
        Run("wait 1.1");
        Assert.Equal(1, Printed("[AdMob] interstitial shown"));
        Assert.Equal(1, Application.loadedLevel);
        Run("wait 1");
        Assert.Equal(0, Application.loadedLevel);
    }
}
