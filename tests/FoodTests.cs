/*
 * Checks food on the field and what eating does. Foods named by index under Canvas/Field are eaten
 * with OnClicked, and GameRun.Foods counts what is left. The field holds five at most and refills
 * over time, including time spent in an open dialog or with the app closed. Eating adds weight,
 * and can level the creature up, poison it or kill it by overweight. Chance tables and rank are
 * set directly so each outcome is certain or can be searched for by seed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FoodTests
{
    /// <summary>
    /// Eating two leaves 3. Twenty seconds with the power-up dialog open spawn nothing. Twenty more
    /// after closing it refill to 5 and no further.
    /// </summary>
    [Fact]
    public void FoodFillsTheFieldUpToTheCapAndStopsWhileADialogPauses()
    {
        GameRun.Playing();
        Assert.Equal(5, GameRun.Foods);
        GameRun.Run("click Canvas/Field/2 OnClicked", "click Canvas/Field/3 OnClicked", "wait 1");
        Assert.Equal(3, GameRun.Foods);
        GameRun.Run("click Canvas/Footer ClickOnPowerUp", "wait 20");
        Assert.Equal(3, GameRun.Foods);
        GameRun.Run("click Canvas/Footer CloseDialogPowerUp", "wait 20");
        Assert.Equal(5, GameRun.Foods);
    }

    /// <summary>
    /// The saved quit time is back-dated 15 seconds while the collection dialog is open. Closing
    /// the dialog turns that time into exactly one food (2 to 3).
    /// </summary>
    [Fact]
    public void ClosingADialogAddsFoodForTheTimeItWasOpen()
    {
        GameRun.Playing();
        GameRun.Run("click Canvas/Field/2 OnClicked", "click Canvas/Field/3 OnClicked", "click Canvas/Field/4 OnClicked", "wait 2");
        Assert.Equal(2, GameRun.Foods);
        GameRun.Run("click Canvas/Footer ClickOnCollection");
        PlayerPrefs.SetString("time-saver-quit", DateTime.Now.AddSeconds(-15).Ticks.ToString());
        GameRun.Run("click Canvas/Footer CloseDialogCollecte");
        Assert.Equal(3, GameRun.Foods);
    }

    /// <summary>
    /// Losing focus with 3 on the field saves food_bonus_count 3. A boot with the quit time 10
    /// seconds old shows 4: the saved three plus one for the time away.
    /// </summary>
    [Fact]
    public void BackFromBackgroundSpawnsFoodForTheTimeAwayPlusTheSavedCount()
    {
        GameRun.Playing();
        GameRun.Run("click Canvas/Field/2 OnClicked", "click Canvas/Field/3 OnClicked", "wait 1", "focus false");
        Assert.Equal(3, GameSystem.Instance.food_bonus_count);
        PlayerPrefs.SetString("time-saver-quit", DateTime.Now.AddSeconds(-10).Ticks.ToString());
        PlayerPrefs.Save();
        GameRun.Start(GameRun.Folder);
        GameRun.Run("wait 3.1");
        Assert.Equal(4, GameRun.Foods);
    }

    [Fact]
    public void EatingAddsTheFoodBonusAndShowsIt()
    {
        GameRun.Playing();
        // The player's frames, sampled each frame while it eats.
        UnityEngine.UI.Image sprite = GameRun.Find<UnityEngine.UI.Image>("Canvas/Field/Player/Sprite");
        string frames = "";
        // Steps the game 0.02 seconds at a time and appends the player sprite's name only when it
        // differs from the last one appended, so frames holds each change once.
        void Sample(float seconds)
        {
            for (float t = 0; t < seconds; t += 0.02f)
            {
                GameRun.Run("wait 0.02");
                if (!frames.EndsWith(sprite.sprite.name)) frames += " " + sprite.sprite.name;
            }
        }
        GameRun.Run("click Canvas/Field/2 OnClicked", "click Canvas/Field/3 OnClicked");
        Sample(0.3f);
        string screen = GameRun.Show();
        Assert.Contains("Canvas/BonusTexts/BonusText(Clone): +0.30kg", screen);
        Assert.Equal("eat_se", audio_manager.Instance.GetComponent<AudioSource>().clip.name);
        Sample(1f);
        screen = GameRun.Show();
        // Two foods at 0.30 kg each take the starting 0.1 kg to 0.7.
        Assert.Equal(0.7f, GameRun.Data.Kg, 3);
        Assert.Contains("Canvas/StatusBar/Kg: 0.7", screen);
        Assert.Equal(0.666f, GameRun.Find<UnityEngine.UI.Image>("Canvas/StatusBar/KgBar").fillAmount, 2);
        // One eat at a time, with the jump loop stopped while it runs and begun afresh after it.
        Assert.Equal("player_1_eat_1 player_1_eat_2 player_1_eat_3 player_1_jump_1 player_1_eat_1 player_1_eat_2 player_1_eat_3 player_1_jump_1",
            frames.Substring(frames.IndexOf("player_1_eat")));
    }

    [Fact]
    public void RankBonusAddsItsShareAndClampsToTheLastEntry()
    {
        GameRun.Playing();
        // Rank 40 is past the bonus table's end. One food still adds 0.52 kg, so the last entry is
        // used.
        GameRun.Data.Rank = 40;
        GameRun.Run("click Canvas/Field/2 OnClicked", "wait 1");
        Assert.Equal(0.1f + 0.52f, GameRun.Data.Kg, 3);
    }

    // A poisoned food (any kind but the first) from a spawner with only food 2 unlocked.
    static void EatPoisonableFood()
    {
        GameRun.Data.Rank = 2;
        GameRun.Data.Lst_NewFoodID = new List<int> { 2 };
        SystemManager.Instance._enemySpawn.SpawnEnemy(1);
        GameRun.Run("wait 0.1", "click Canvas/Field/7 OnClicked", "wait 1");
    }

    /// <summary>
    /// With per_Poisoned[0] at 0 the poison is certain. The LevelUp window warns first, and reading
    /// it three times opens the death panel for food 2, adds collection entry 11 and sets
    /// Rank_Enemy_Poisoned to 2.
    /// </summary>
    [Fact]
    public void PoisonedFoodWarnsThenKillsIntoTheCollection()
    {
        GameRun.Playing();
        GameSystem.Instance.per_Poisoned[0] = 0f;
        EatPoisonableFood();
        Assert.True(GameRun.Active("Canvas/Windows/LevelUp"));
        GameRun.Read("Canvas/Windows/LevelUp", "Read", 3);
        Assert.True(GameRun.Active("Canvas/EventReader/DeathPanel"));
        Assert.False(GameRun.Active("Canvas/Windows/LevelUp"));
        Assert.Equal("Poisoned by food 2", GameRun.Text("Canvas/EventReader/DeathPanel/Title"));
        Assert.Contains(GameRun.Data.Lst_SuddenDeathCollection, c => c.Id == 11);
        Assert.Equal(2, GameRun.Data.Rank_Enemy_Poisoned);
    }

    /// <summary>
    /// Tries seeds 0 to 59 at a 50% chance. A seed is skipped when no warning appears or when it
    /// ends in death. The first seed that ends in the misunderstanding message must resume play
    /// with five foods and no collected death. If none does, the test fails.
    /// </summary>
    [Fact]
    public void PoisonedFoodCanTurnOutAMisunderstandingAndPlayGoesOn()
    {
        for (int seed = 0; seed < 60; seed++)
        {
            GameRun.Playing();
            GameSystem.Instance.per_Poisoned[0] = 50f;
            UnityEngine.Random.InitState(seed);
            EatPoisonableFood();
            if (!GameRun.Active("Canvas/Windows/LevelUp")) continue;
            GameRun.Read("Canvas/Windows/LevelUp", "Read", 3);
            if (GameRun.Active("Canvas/EventReader/DeathPanel")) continue;
            Assert.Equal("それは誤解だった !", GameRun.Text("Canvas/Information/Text"));
            GameRun.Run("click Canvas/Information OnCloseDL", "wait 1");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(5, GameRun.Foods);
            Assert.Empty(GameRun.Data.Lst_SuddenDeathCollection);
            return;
        }
        Assert.Fail("no poisoned food turned out a misunderstanding");
    }

    /// <summary>
    /// Even at a certain poison chance, eating food 2 and then the newly spawned Field/6 raises no
    /// warning. The weight reaches 0.9 kg, so both foods count.
    /// </summary>
    [Fact]
    public void FirstKindAndFirstLevelAtFirstRankAreNeverPoisoned()
    {
        GameRun.Playing();
        GameSystem.Instance.per_Poisoned[0] = 0f;
        GameRun.Run("click Canvas/Field/2 OnClicked", "wait 1");
        GameRun.Data.Lst_NewFoodID = new List<int> { 2 };
        SystemManager.Instance._enemySpawn.SpawnEnemy(1);
        GameRun.Run("wait 0.1", "click Canvas/Field/6 OnClicked", "wait 1");
        Assert.False(GameRun.Active("Canvas/Windows/LevelUp"));
        Assert.Equal(0.9f, GameRun.Data.Kg, 3);
    }

    /// <summary>
    /// Three foods take the weight to 1.0 kg and level the creature to 2, stopping time under the
    /// LevelUp window. After reading, the background, information text and player width of 110
    /// change. Closing the information adds 40 PowerPoint (100 to 140) and unlocks size 2.
    /// </summary>
    [Fact]
    public void ReachingTheTargetLevelsUpWithEvolutionPoints()
    {
        GameRun.Playing();
        GameRun.Run("click Canvas/Field/2 OnClicked", "click Canvas/Field/3 OnClicked", "click Canvas/Field/4 OnClicked", "wait 2");
        Assert.Equal(2, GameRun.Data.Level);
        Assert.True(GameRun.Active("Canvas/Windows/LevelUp"));
        Assert.Equal(0f, Time.timeScale);
        GameRun.Read("Canvas/Windows/LevelUp", "Read", 3);
        string screen = GameRun.Run("wait 2.5", "show");
        Assert.Contains("Canvas/Background: background_2", screen);
        Assert.Contains("Canvas/Information/Text: ゆっくりが成長した！", screen);
        Assert.Equal(110, GameRun.Find<RectTransform>("Canvas/Field/Player").sizeDelta.x);
        GameRun.Run("click Canvas/Information OnCloseDL");
        Assert.Equal(140, GameRun.Data.PowerPoint);
        Assert.Contains(2, GameRun.Data.Lst_SuddenSizeUnlock);
    }

    /// <summary>
    /// At level 9, one food from 9999.8 kg opens the Overweight death and adds collection entry 25.
    /// </summary>
    [Fact]
    public void OverweightKillsWithTheOverweightEntry()
    {
        GameRun.Playing();
        GameRun.Data.Level = 9;
        GameRun.Data.Kg = 9999.8f;
        GameRun.Run("click Canvas/Field/2 OnClicked", "wait 1");
        Assert.True(GameRun.Active("Canvas/EventReader/DeathPanel"));
        Assert.Equal("Overweight", GameRun.Text("Canvas/EventReader/DeathPanel/Title"));
        Assert.Contains(GameRun.Data.Lst_SuddenDeathCollection, c => c.Id == 25);
    }
}
