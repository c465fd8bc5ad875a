/*
 * Drives the adventure feature through GameRun. Each test starts a session, sets GameData and
 * GameSystem values directly, issues command strings such as "click path method" and "wait
 * seconds", then asserts on data, shown text and active objects. A per_Adventure entry of 100 ends
 * the adventure in success. The recovery tests back-date the saved timer key in PlayerPrefs and
 * boot again from the same folder to count as time away.
 */
using System;
using UnityEngine;
using Xunit;

public class AdventureTests
{
    /// <summary>
    /// The session starts with three adventures, so the trip leaves 2 and clears the field's food.
    /// After success the weight climbs from 5 kg to 7 kg over about 1.6 seconds rather than at
    /// once, and PowerPoint ends at 130.
    /// </summary>
    [Fact]
    public void WonAdventureSpendsOneClearsFoodAndSlidesTheWeightIn()
    {
        GameRun.Playing();
        GameRun.Data.Level = 3;
        GameRun.Data.Kg = 5f;
        GameSystem.Instance.per_Adventure[0] = 100f;
        PlayerPrefs.SetInt("pdc", 2);
        GameRun.GoAdventure();
        Assert.Equal(2, GameRun.Data.AdventureCount);
        Assert.Equal(0, GameRun.Foods);
        Assert.Equal("100%", GameRun.Text("Canvas/Adventure/Event/Percentage"));
        // Run returns what its commands printed, so this equality holds only if the one-second
        // wait prints nothing.
        Assert.Equal("It walks out into the world (1)...", GameRun.Run("wait 1") + GameRun.Text("Canvas/EventReader/Board/Text"));
        GameRun.Read("Canvas/EventReader", "Read", 3);
        Assert.Equal("It holds its breath and jumps!", GameRun.Text("Canvas/EventReader/Board/Text"));
        GameRun.Run("wait 0.5");
        Assert.True(GameRun.Active("Canvas/EventReader/SuccessPanel"));
        string printed = GameRun.Run("click Canvas/Adventure/Event Sucess", "wait 0.6");
        Assert.Contains("Adfurikun: interstitial ad 0", printed);
        Assert.InRange(GameRun.Data.Kg, 5.5f, 6.5f);
        GameRun.Run("wait 1");
        Assert.Equal(7f, GameRun.Data.Kg, 3);
        Assert.Equal(130, GameRun.Data.PowerPoint);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameRun.Active("Canvas/Adventure"));
    }

    /// <summary>
    /// No closes only the question and keeps the event open. Yes closes the whole window, spends
    /// one adventure (3 to 2), saves the recovery start time, starts the timer and restores normal
    /// time scale.
    /// </summary>
    [Fact]
    public void CancelQuestionNoKeepsTheAdventureYesSpendsOneAndRestartsRecovery()
    {
        GameRun.Playing();
        GameRun.Run("click Canvas/Footer ClickOnAdventure", "open Canvas/Adventure/Event", "open Canvas/Adventure/CancelQuestion", "click Canvas/Adventure/CancelQuestion EventNO");
        Assert.True(GameRun.Active("Canvas/Adventure/Event"));
        Assert.False(GameRun.Active("Canvas/Adventure/CancelQuestion"));
        GameRun.Run("open Canvas/Adventure/CancelQuestion", "click Canvas/Adventure/CancelQuestion EventYes");
        Assert.False(GameRun.Active("Canvas/Adventure"));
        Assert.Equal(2, GameRun.Data.AdventureCount);
        Assert.True(PlayerPrefs.HasKey(GameSystem.Instance.timer_adventure_key));
        Assert.True(GameSystem.Instance.timerAdventure.isTimerRunning);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("2", GameRun.Text("Canvas/Footer/AdventureBadge/Count"));
    }

    /// <summary>
    /// Back-dates the recovery timer by the given span, stored as tick text, saves, and boots again
    /// from the same folder so the saved count and time are loaded. The 3.1-second wait lets
    /// start-up run before the caller checks.
    /// </summary>
    static void Restart(int adventures, TimeSpan timerStartedAgo)
    {
        GameRun.Playing();
        GameRun.Data.AdventureCount = adventures;
        PlayerPrefs.SetString(GameSystem.Instance.timer_adventure_key, DateTime.Now.Subtract(timerStartedAgo).Ticks.ToString());
        PlayerPrefs.Save();
        GameRun.Start(GameRun.Folder);
        GameRun.Run("wait 3.1");
    }

    [Fact]
    public void EachHourAwayGivesOneAdventureBack()
    {
        // 125 minutes hold two whole hours, so 1 becomes 3.
        Restart(1, TimeSpan.FromMinutes(125));
        Assert.Equal(3, GameRun.Data.AdventureCount);
        Assert.Equal("3", GameRun.Text("Canvas/Footer/AdventureBadge/Count"));

        // The granted hour is not granted again by the next start.
        Restart(0, TimeSpan.FromMinutes(90));
        Assert.Equal(1, GameRun.Data.AdventureCount);
        PlayerPrefs.Save();
        GameRun.Start(GameRun.Folder);
        GameRun.Run("wait 3.1");
        Assert.Equal(1, GameRun.Data.AdventureCount);
    }

    /// <summary>
    /// Starting 3590 seconds ago leaves ten seconds of the hour. After 2 seconds the countdown
    /// reads 00:05 to 00:08, allowing for timing slack. Ten seconds later the third adventure
    /// arrives, and with the count full the countdown reads 00:00.
    /// </summary>
    [Fact]
    public void AnHourPlayedGivesOneBackAndTheTimerShowsFull()
    {
        Restart(2, TimeSpan.FromSeconds(3590));
        GameRun.Run("click Canvas/Footer ClickOnAdventure", "wait 2");
        Assert.Equal(2, GameRun.Data.AdventureCount);
        Assert.Matches("00:0[5-8]", GameRun.Text("Canvas/Adventure/Recovery"));
        GameRun.Run("wait 10");
        Assert.Equal(3, GameRun.Data.AdventureCount);
        Assert.Equal("00:00", GameRun.Text("Canvas/Adventure/Recovery"));
        Assert.Equal("3", GameRun.Text("Canvas/Adventure/Count"));
    }

    /// <summary>
    /// A video watched from the top buttons gives 10 PowerPoint (100 to 110). One watched from the
    /// Adventure window restores an adventure instead (2 to 3).
    /// </summary>
    [Fact]
    public void VideoRewardGivesLevelPointsOnThePlaygroundAndAnAdventureInTheWindow()
    {
        GameRun.Playing();
        GameRun.Run("click Canvas/TopButtons VidoeAds");
        Assert.Equal(110, GameRun.Data.PowerPoint);
        Assert.Equal("CMを見てくれてありがとう！\nゆポイントを10ゲット！", GameRun.Text("Canvas/MovieAdsModal/Text"));

        GameRun.Data.AdventureCount = 2;
        GameRun.Run("click Canvas/Footer ClickOnAdventure", "click Canvas/Adventure PlayVideoAds");
        Assert.Equal(3, GameRun.Data.AdventureCount);
        Assert.Equal("3", GameRun.Text("Canvas/Adventure/Count"));
        Assert.Equal("CMを見てくれてありがとう！\n遠征ポイントを1回復！", GameRun.Text("Canvas/MovieAdsModal/Text"));
    }
}
