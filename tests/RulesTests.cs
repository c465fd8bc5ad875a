using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class RulesTests
{
    // The bytes wrapped in the header of an old save: a serialized byte array.
    static byte[] OldSave(byte[] body)
    {
        var header = new byte[27];
        header[17] = 15;
        header[26] = 2;
        BitConverter.GetBytes(body.Length).CopyTo(header, 22);
        return header.Concat(body).ToArray();
    }

    [Fact]
    public void BinaryDataHelperRoundTripsAndUnwrapsOldHeaderSaves()
    {
        GameRun.Reset();
        string path = Path.Combine(Application.persistentDataPath, "data");
        BinaryDataHelper.WriteBinaryData(path, "{\"Kg\":2.5}");
        Assert.Equal("{\"Kg\":2.5}", BinaryDataHelper.LoadFromBinaryToString(path));

        byte[] body = Encoding.ASCII.GetBytes("{\"Kg\":3.5}");
        File.WriteAllBytes(path, OldSave(body));
        Assert.Equal("{\"Kg\":3.5}", BinaryDataHelper.LoadFromBinaryToString(path));

        Assert.Equal(string.Empty, BinaryDataHelper.LoadFromBinaryToString(path + "-missing"));
    }

    [Fact]
    public void SpawnTablesWeighEarlierFoodsMoreAndPickAnUnlockedIndex()
    {
        var picker = new EnemySpawnPercentage(null);
        for (int count = 1; count <= 12; count++)
        {
            float[] table = picker.GetArrayPercentage(count);
            Assert.Equal(count, table.Length);
            Assert.True(table[0] >= table[count - 1]);
            Assert.InRange(picker.GetEnemyType(count), 0, count - 1);
        }
        Assert.Equal(0, picker.Percentage(new[] { 100f, 0f }));
        Assert.Equal(1, picker.Percentage(new[] { 0f, 100f }));
    }

    [Fact]
    public void TimeSaverMeasuresTheGapSinceTheSavedTickAndFormatsMinutes()
    {
        GameRun.Reset();
        var saver = new TimerPauseAndResume.TimeSaver { key = "t" };
        saver.Load();
        Assert.Equal(0, saver.Duration, 0);
        PlayerPrefs.SetString("t", DateTime.Now.AddSeconds(-90).Ticks.ToString());
        saver.Load();
        Assert.Equal(90, saver.Duration, 0);
        Assert.Equal("00:01:30", saver.GetTimeFormat());

        var timer = new GameObject("timer").AddComponent<TimerPauseAndResume>();
        timer.current_Timer_Secods = 3725;
        Assert.Equal("02:05", timer.GetCurrentTimeFormat());
    }

    [Fact]
    public void GameDataLoadsEveryDataFileFromTheBuildOutput()
    {
        GameRun.Reset();
        DataConfiguration config = GameData.Instance._dataConfiguration;
        Assert.Equal(9, config.Dic_DataPlayerLevel.Count);
        Assert.Equal(12, config.Lst_NewFoodData.Count);
        Assert.Equal(5, config.Lst_FoodCountData.Count);
        Assert.Equal(10, config.Lst_NewAdventureData.Count);
        Assert.Equal(25, config.Lst_SuddenDeathData.Count);
        Assert.All(config.Lst_NewAdventureData, a => Assert.Equal(3, a.AdventureDiscriptions.Count));
        Assert.True(config.Dic_DataPlayerLevel[9].WiegthTarget > GameSystem.Instance.overFlowWeightTarget);
        Assert.Equal("Overweight", config.Lst_SuddenDeathData[(int)EnemyDeathCollectionType.ENENT_ACTION_4].SuddenName);
    }

    [Fact]
    public void SavedChangesComeBackOnTheNextLoad()
    {
        GameRun.Reset();
        GameData.Instance.LoadData();
        GameRun.Data.PowerPoint = 321;
        GameRun.Reset(GameRun.Folder);
        Assert.Equal(100, GameRun.Data.PowerPoint);
        GameData.Instance.LoadData();
        Assert.Equal(321, GameRun.Data.PowerPoint);
    }

    [Fact]
    public void DataSourcesClampLevelAndAdventureCount()
    {
        GameRun.Reset();
        GameRun.Data.AdventureCount = 5;
        Assert.Equal(3, GameRun.Data.AdventureCount);
        GameRun.Data.AdventureCount = -1;
        Assert.Equal(0, GameRun.Data.AdventureCount);
        GameRun.Data.Level = 20;
        Assert.Equal(12, GameRun.Data.Level);
    }

    [Fact]
    public void ValueToTableHoldsOnlyTheSetValues()
    {
        var tween = new iTManager.ValueTo { time = 2f, delay = 0.5f, easetype = iTweenBase.EaseType.easeInQuad, name = "grow", from_float = 0f, to_float = 1f };
        System.Collections.Hashtable table = tween.ToHastable();
        Assert.Equal(new[] { "delay", "easetype", "from", "name", "time", "to" }, table.Keys.Cast<string>().OrderBy(k => k));
        Assert.Equal(2f, table["time"]);
        Assert.Equal(1f, table["to"]);
    }

    [Fact]
    public void RunningTweenComponentsStepToTheirEnd()
    {
        GameRun.Reset();
        var forward = new GameObject("forward").AddComponent<iTManager.iTween_Update>();
        forward.time = 0.5f;
        forward.isRunning = true;
        var back = new GameObject("back").AddComponent<iTManager.iTween_FixedUpdateAndLate>();
        back.type = "move";
        back.time = 0.5f;
        back.percentage = 1f;
        back.reverse = true;
        back.isRunning = true;
        Engine.RunSeconds(0.3f);
        Assert.InRange(forward.percentage, 0.5f, 0.7f);
        Engine.RunSeconds(0.3f);
        Assert.Equal(1f, forward.percentage);
        Assert.False(forward.isRunning);
        Assert.Equal(0f, back.percentage);
        Assert.False(back.isRunning);
    }

    [Fact]
    public void ResourceManagerGivesDefaultForAMissingPrefabAndAFoldersAssets()
    {
        GameRun.Reset();
        Assert.Null(Framework.Common.ResourceManager.load<Camera>("Prefabs/Missing"));
        TextAsset[] data = Framework.Common.ResourceManager.loadAll<TextAsset>("Data");
        Assert.Equal(new[] { "DataPlayerLevel", "FoodCount", "NewAdventure", "NewFood", "SuddenDeathCollection" }, data.Select(d => d.name));
    }

    [Fact]
    public void AnOldHeaderWrappedSaveLoadsAtStart()
    {
        GameRun.Reset();
        byte[] body = Encoding.ASCII.GetBytes("{\"Kg\":0.5,\"PowerPoint\":42,\"Lst_NewFoodID\":[1],\"Lst_NewAdventure\":[1],\"Lst_SuddenSizeUnlock\":[1],\"Lst_SuddenDeathCollection\":[],\"Dic_PlayerRankDatas\":{},\"Rank_Player_Over_Touch\":1,\"Rank_Enemy_Adventure\":1}");
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "data"), OldSave(body));
        PlayerPrefs.SetInt("Init", 1);
        PlayerPrefs.Save();
        GameRun.Start(GameRun.Folder);
        string screen = GameRun.Run("wait 3.1", "show");
        Assert.Contains("Canvas/StatusBar/Kg: 0.5", screen);
        Assert.Contains("Canvas/StatusBar/PowerPoint: 42", screen);
        GameRun.Run("click Canvas/Field/Player OnClick");
        GameRun.Data.PowerPoint = 43;
        Assert.Contains("\"PowerPoint\":43", File.ReadAllText(Path.Combine(GameRun.Folder, "data")));
    }
}
