/*
 * One shared check runs against the horse and tiger GUI controllers, which expose the same public
 * field names. Check stores the level, coins, round, timer and mode. It then registers a scene
 * that builds the controller, its panels and its labels by reflection. Finally it loads that scene
 * and drives pause, mission complete and the Next and Menu buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PanelTests : Game
{
    [Fact]
    public void HorseRacePanels() { Check<GuiControllerHorse>(); }

    [Fact]
    public void TigerRacePanels() { Check<GuiControllerTiger>(); }

    static void Check<T>() where T : MonoBehaviour, new()
    {
        PlayerPrefs.SetInt("SelectLevel", 9);
        PlayerPrefs.SetInt("TotalCoins", 70);
        PlayerPrefs.SetInt("round", 2);
        BombDisposeTimer.activationTime = 12.7f;
        LevelSelection_Scriptupdate.modeSelection = "Tournament";
        // gameOver starts true so the assertion after loading shows that the controller clears it.
        typeof(T).GetField("gameOver").SetValue(null, true);
        Engine.Register("Panels", () =>
        {
            var gui = Scenes.Make("Gui").AddComponent<T>();
            typeof(T).GetField("message").SetValue(gui, Enumerable.Range(0, 8).Select(i => "Objective " + i).ToArray());
            // Only the objective and gameplay panels get true as the last argument.
            foreach (var panel in new[] { "ObjectivePanel", "GamePlayPanel", "PausePanel", "GameOverPanel", "MissionCompletePanel", "loadingPanel", "Cam" })
                typeof(T).GetField(panel).SetValue(gui, Scenes.Make(panel, null, panel.StartsWith("Objective") || panel.StartsWith("GamePlay")));
            foreach (var text in new[] { "objectiveText", "missionBonusText", "timeBonusText", "totalScoreText", "gameOverReasonText" })
                typeof(T).GetField(text).SetValue(gui, Scenes.Label(text, null));
        });
        Engine.Load("Panels");
        Run("wait 0.5");
        Assert.False((bool)typeof(T).GetField("gameOver").GetValue(null));
        // A stored level of 9 comes back as 7, so objective 7 is used, and its shown text is
        // asserted as a prefix of it while typing. The timer value 12.7 truncates to 12 and shows
        // as 120.
        Assert.Equal(7, Pref("SelectLevel"));
        Assert.StartsWith(Text("objectiveText"), "Objective 7");
        Assert.Equal("120", Text("timeBonusText"));
        Assert.Equal("70", Text("totalScoreText"));
        Assert.Equal("you finished last!!!", Text("gameOverReasonText"));

        Run("click Gui BtnController Pause");
        Assert.True(Active("PausePanel") && !Active("GamePlayPanel"));
        Assert.Equal(0f, Time.timeScale);
        Run("click Gui BtnController Resume");
        Assert.Equal(1f, Time.timeScale);

        typeof(T).GetField("missionComplete").SetValue(null, true);
        Run("wait 2.1");
        Assert.True(Active("MissionCompletePanel") && Active("Cam") && !Active("GamePlayPanel"));
        // After mission complete, the stored round goes from 2 to 3.
        Assert.Equal(3, Pref("round"));
        Run("click Gui BtnController Next");
        Assert.Equal("New_GamePlay", LevelSelection_Scriptupdate.loadedLevelName);
        Assert.True(Active("loadingPanel"));
        Run("click Gui BtnController Menu");
        Assert.Equal("New_Menu", LevelSelection_Scriptupdate.loadedLevelName);
    }
}
