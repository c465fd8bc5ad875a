/*
 * Checks game rules directly and through whole runs: spawn weight tables, tween parameter tables,
 * tween components advancing with engine time, resource loading, and loading a save in an older
 * header-wrapped layout. Tests that use scenes or files call GameRun.Reset first, so no state
 * carries over between tests.
 */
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
        // The header is 27 bytes, and BitConverter writes the body length into offsets 22 to 25. A
        // 100-byte body therefore gives a 127-byte file with 100 stored there.
        var header = new byte[27];
        header[17] = 15;
        header[26] = 2;
        BitConverter.GetBytes(body.Length).CopyTo(header, 22);
        return header.Concat(body).ToArray();
    }

    [Fact]
    public void SpawnTablesWeighEarlierFoodsMoreAndPickAnUnlockedIndex()
    {
        var picker = new EnemySpawnPercentage(null);
        // Each count from 1 to 12 must give one weight per food, never weigh the last above the
        // first, and pick an index from 0 to count-1.
        for (int count = 1; count <= 12; count++)
        {
            float[] table = picker.GetArrayPercentage(count);
            Assert.Equal(count, table.Length);
            Assert.True(table[0] >= table[count - 1]);
            Assert.InRange(picker.GetEnemyType(count), 0, count - 1);
        }
        // When all the weight is on one entry, the pick is fixed, so Percentage must return that
        // entry's index.
        Assert.Equal(0, picker.Percentage(new[] { 100f, 0f }));
        Assert.Equal(1, picker.Percentage(new[] { 0f, 100f }));
    }

    [Fact]
    public void ValueToTableHoldsOnlyTheSetValues()
    {
        var tween = new iTManager.ValueTo { time = 2f, delay = 0.5f, easetype = iTweenBase.EaseType.easeInQuad, name = "grow", from_float = 0f, to_float = 1f };
        System.Collections.Hashtable table = tween.ToHastable();
        // The keys are sorted so Hashtable order does not matter. from_float and to_float come out
        // as from and to, and unset fields add no key.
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
        // With time 0.5, 0.3 seconds should put the forward tween near 0.6. The next 0.3 goes past
        // the end, so it must stop at 1, while the reversed tween runs from 1 down to 0.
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
        // Setting Init to 1 marks the run as not the first, so the start goes through Loading
        // rather than the story.
        PlayerPrefs.SetInt("Init", 1);
        PlayerPrefs.Save();
        GameRun.Start(GameRun.Folder);
        string screen = GameRun.Run("wait 3.1", "show");
        Assert.Contains("Canvas/StatusBar/Kg: 0.5", screen);
        Assert.Contains("Canvas/StatusBar/PowerPoint: 42", screen);
        // The video ad adds 10 points, taking 42 to 52, and the restart shows that the gain was
        // saved.
        GameRun.Run("click Canvas/TopButtons VidoeAds", "quit");
        GameRun.Start(GameRun.Folder);
        Assert.Contains("Canvas/StatusBar/PowerPoint: 52", GameRun.Run("wait 3.1", "show"));
    }
}
