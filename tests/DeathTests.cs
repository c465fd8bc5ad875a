/*
 * Checks the sudden deaths and the death panel. Thirty taps, a fast shake, a failed adventure and
 * the tenth share each end in the DeathPanel, whose title, collection entry and bonus rows are
 * asserted. GameSystem chance tables are set to 0 or 100 wherever a roll must go one way. One flow
 * follows New Game back to the story board and checks which values carry over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DeathTests
{
    static string Title => GameRun.Text("Canvas/EventReader/DeathPanel/Title");

    /// <summary>
    /// All thirty taps land in one instant, well inside the minute. The 1.5-second wait lets the
    /// panel appear, and its share prints intent text naming the death.
    /// </summary>
    [Fact]
    public void ThirtyTapsOnThePlayerWithinAMinuteKill()
    {
        GameRun.Playing();
        for (int i = 0; i < 30; i++) GameRun.Run("click Canvas/Field/Player OnClick");
        GameRun.Run("wait 1.5");
        Assert.True(GameRun.Active("Canvas/EventReader/DeathPanel"));
        Assert.Equal("Over-touch", Title);
        Assert.Contains(GameRun.Data.Lst_SuddenDeathCollection, c => c.Id == 22);
        Assert.Contains("android.intent.extra.TEXT=My creature met a sudden death: Over-touch", GameRun.Run("click Canvas/EventReader/DeathPanel ScreenShotShare"));
    }

    /// <summary>
    /// per_Special_action[0] is set to 100 before the story and tutorial are passed by hand, and
    /// the same thirty taps then leave the creature alive.
    /// </summary>
    [Fact]
    public void OverTouchSurvivesWhenTheRollSparesIt()
    {
        GameRun.Start();
        GameSystem.Instance.per_Special_action[0] = 100f;
        GameRun.Run("wait 3.1", "click StoryBoard Skipe", "wait 1", "close Canvas/Tutorial");
        for (int i = 0; i < 30; i++) GameRun.Run("click Canvas/Field/Player OnClick");
        GameRun.Run("wait 1.5");
        Assert.False(GameRun.Active("Canvas/EventReader/DeathPanel"));
    }

    /// <summary>
    /// Sends strokes + 1 alternating x readings of 1 and -1, each followed by the pause, then a
    /// final reading of 3. Ten strokes span about 1.1 s at 0.1 s per pause, or about 4.4 s at 0.4
    /// s.
    /// </summary>
    static void Shake(int strokes, float pause)
    {
        for (int i = 0; i <= strokes; i++) GameRun.Run("accel " + (i % 2 == 0 ? "1" : "-1") + " 0 0", "wait " + pause);
        GameRun.Run("accel 3 0 0");
    }

    [Fact]
    public void FastShakeKillsAndSlowShakeDropsLeaves()
    {
        GameRun.Playing();
        Shake(10, 0.1f);
        Assert.True(GameRun.Active("Canvas/EventReader/DeathPanel"));
        Assert.Equal("Phone shake", Title);

        GameRun.Playing();
        Shake(10, 0.4f);
        Assert.False(GameRun.Active("Canvas/EventReader/DeathPanel"));
        GameRun.Run("wait 6");
        // After the slow shake and six seconds, Leaves must hold twelve children: ten above the
        // two the check subtracts.
        Assert.Equal(10, Engine.FindPath("Canvas/Leaves").transform.childCount - 2);
    }

    /// <summary>
    /// With per_Adventure[0] at 0 the adventure dies. New Game returns to the story board keeping
    /// PowerPoint 110 (100 plus the +10 row) and rank 2. Weight resets to 0.1 kg, adventures to 3
    /// and food to 5, and the generation reads #2.
    /// </summary>
    [Fact]
    public void DeathPanelShowsRowsAndNewGameStartsOver()
    {
        GameRun.Playing();
        GameSystem.Instance.per_Adventure[0] = 0f;
        GameRun.GoAdventure();
        GameRun.Read("Canvas/EventReader", "Read", 3);
        string screen = GameRun.Run("open Canvas/EventReader/DeathPanel/Bonus", "show");
        Assert.Contains("Canvas/EventReader/DeathPanel/Title: Adventure death 1", screen);
        Assert.Contains("Canvas/EventReader/DeathPanel/FinalWeight: 0.10 kg", screen);
        Assert.Contains("Canvas/EventReader/DeathPanel/Bonus/RankBonus/MPBonus: +10 pt", screen);
        Assert.Contains("Canvas/EventReader/DeathPanel/Bonus/EnduranceUp/PerTo: 75%", screen);
        Assert.Contains("Canvas/EventReader/DeathPanel/Bonus/NewDeathPattern/To: 15%", screen);

        GameRun.Run("click Canvas/EventReader/DeathPanel/NewGame NewGame");
        Assert.Equal("StoryBoard", Engine.ActiveScene);
        Assert.Equal(110, GameRun.Data.PowerPoint);
        Assert.Equal(2, GameRun.Data.Rank);
        Assert.Equal(3, GameRun.Data.AdventureCount);
        Assert.Equal(0.1f, GameRun.Data.Kg);
        Assert.Contains(GameRun.Data.Lst_SuddenDeathCollection, c => c.Id == 1 && c.SuddenDeat_Survive_percentage == 0f);
        GameRun.Run("click StoryBoard Skipe", "wait 0.1");
        Assert.Equal(5, GameRun.Foods);
        Assert.Contains("Canvas/StatusBar/Generation: #2", GameRun.Show());
    }

    /// <summary>
    /// per_Adventure[3] is zeroed alongside Rank_Enemy_Adventure 4 so this adventure dies.
    /// EnduranceUp then reads 50% and the NewDeathPattern row is hidden.
    /// </summary>
    [Fact]
    public void NextChanceRowsWrapAndHideAtTheTableEnd()
    {
        GameRun.Playing();
        GameRun.Data.Rank = 7;
        GameRun.Data.Rank_Enemy_Adventure = 4;
        GameSystem.Instance.per_Adventure[3] = 0f;
        GameRun.GoAdventure();
        GameRun.Read("Canvas/EventReader", "Read", 3);
        GameRun.Run("open Canvas/EventReader/DeathPanel/Bonus");
        Assert.Equal("50%", GameRun.Text("Canvas/EventReader/DeathPanel/Bonus/EnduranceUp/PerTo"));
        Assert.False(GameRun.Active("Canvas/EventReader/DeathPanel/Bonus/NewDeathPattern"));
    }

    /// <summary>
    /// A SharingCount of 8 makes the first share here the ninth, which passes. The next, the tenth,
    /// opens the Sharing death in place of the share panel and resets the count to 0.
    /// </summary>
    [Fact]
    public void TheTenthShareRollsASharingDeath()
    {
        GameRun.Playing();
        GameSystem.Instance.SharingCount = 8;
        GameRun.Run("click Canvas/TopButtons Twitter", "close Canvas/SharePanel");
        Assert.False(GameRun.Active("Canvas/EventReader/DeathPanel"));
        GameRun.Run("click Canvas/TopButtons Twitter");
        Assert.True(GameRun.Active("Canvas/EventReader/DeathPanel"));
        Assert.Equal("Sharing", Title);
        Assert.False(GameRun.Active("Canvas/SharePanel"));
        Assert.Equal(0, GameSystem.Instance.SharingCount);
    }
}
