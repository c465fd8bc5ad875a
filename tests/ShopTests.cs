/*
 * Drives the power-up shop and the collection screens with simulated clicks from a playing state
 * that holds 100 points, then checks the saved data and which child objects are active. The Foods,
 * Caps and Adventures constants prefix the numbered rows of the three shop lists. Each row opens
 * with OnClick and is then confirmed with EventGet, cancelled with EventCancel, or sent on to
 * EventPurchase.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    const string Foods = "Canvas/PowerUp/NewFood/Content/";
    const string Caps = "Canvas/PowerUp/FoodCount/Content/";
    const string Adventures = "Canvas/PowerUp/NewAdventure/Content/";

    [Fact]
    public void EnoughPointsConfirmAndUnlockTheFoodTheCapAndTheAdventure()
    {
        GameRun.Playing();
        // Food 0 is affordable, so the tap shows Confirm. Buying it takes 20 of the 100 points and
        // adds food id 2 after the starting id 1.
        GameRun.Run("click Canvas/Footer ClickOnPowerUp", "click " + Foods + "0 OnClick");
        Assert.True(GameRun.Active(Foods + "0/Confirm"));
        GameRun.Run("click " + Foods + "0 EventGet");
        Assert.Equal(80, GameRun.Data.PowerPoint);
        Assert.Equal(new[] { 1, 2 }, GameRun.Data.Lst_NewFoodID);
        Assert.False(GameRun.Active(Foods + "0/Price"));

        // Buying cap 0 raises FoodCount to 2, marks that row GotIt and shows CorrectPoint on row
        // 1.
        GameRun.Run("click " + Caps + "0 OnClick", "click " + Caps + "0 EventGet");
        Assert.Equal(2, GameRun.Data.FoodCount);
        Assert.True(GameRun.Active(Caps + "0/GotIt"));
        Assert.True(GameRun.Active(Caps + "1/CorrectPoint"));

        // Adventure row 1 uses up the remaining points, which leaves 0.
        GameRun.Run("click " + Adventures + "1 OnClick", "click " + Adventures + "1 EventGet");
        Assert.Equal(0, GameRun.Data.PowerPoint);
        Assert.Equal(new[] { 1, 2 }, GameRun.Data.Lst_NewAdventure);
        Assert.Equal(2, GameRun.Data.NewAdventure);

        // After the shop closes, 40 seconds of play should leave 8 foods on the field.
        GameRun.Run("click Canvas/Footer CloseDialogPowerUp", "wait 40");
        Assert.Equal(8, GameRun.Foods);

        // Restarting from the same folder must reload every purchase from the save.
        GameRun.Start(GameRun.Folder);
        Assert.Equal(new[] { 1, 2 }, GameRun.Data.Lst_NewFoodID);
        Assert.Equal(2, GameRun.Data.FoodCount);
        Assert.Equal(new[] { 1, 2 }, GameRun.Data.Lst_NewAdventure);
    }

    [Fact]
    public void TooFewPointsPromptThePurchaseAndLockedCapsIgnoreTaps()
    {
        GameRun.Playing();
        // With too few points for food 10, the tap shows Purchase instead of Confirm, and
        // EventPurchase then closes that prompt.
        GameRun.Run("click Canvas/Footer ClickOnPowerUp", "click " + Foods + "10 OnClick");
        Assert.True(GameRun.Active(Foods + "10/Purchase"));
        Assert.False(GameRun.Active(Foods + "10/Confirm"));
        GameRun.Run("click " + Foods + "10 EventPurchase");
        Assert.False(GameRun.Active(Foods + "10/Purchase"));
        // Cancelling the confirm on food 0 must close it without spending anything, so all 100
        // points remain.
        GameRun.Run("click " + Foods + "0 OnClick", "click " + Foods + "0 EventCancel");
        Assert.False(GameRun.Active(Foods + "0/Confirm"));
        Assert.Equal(100, GameRun.Data.PowerPoint);

        // Cap 2 comes after two unbought caps, so a tap on it must open neither dialog.
        GameRun.Run("click " + Caps + "2 OnClick");
        Assert.False(GameRun.Active(Caps + "2/Confirm"));
        Assert.False(GameRun.Active(Caps + "2/Purchase"));
    }

    [Fact]
    public void CollectionsShowLockedItemsAndOpenTheUnlockedOnesDetail()
    {
        GameRun.Playing();
        // Death id 22 is unlocked with 30 percent survival before the collection opens, and its
        // row is named 21, one below the id.
        GameRun.Data.Lst_SuddenDeathCollection.Add(new GameData.SuddenDeathCollection { Id = 22, SuddenDeat_Survive_percentage = 30f });
        string screen = GameRun.Run("click Canvas/Footer ClickOnCollection", "show");
        // All 25 death rows exist. Locked rows keep their clone name and show ?? in place of a
        // name.
        Assert.Equal(25, Engine.FindPath("Canvas/Collection/Deaths/Content").transform.childCount);
        Assert.Contains("Canvas/Collection/Deaths/Content/DeathItem(Clone)/Name: ??", screen);
        Assert.Equal("Over-touch", GameRun.Text("Canvas/Collection/Deaths/Content/21/Name"));
        Assert.Equal("Survivale : 30%", GameRun.Text("Canvas/Collection/Deaths/Content/21/Survival"));
        Assert.Equal("Tiny Yu", GameRun.Text("Canvas/Collection/Sizes/Content/0/Name"));
        Assert.Equal("??", GameRun.Text("Canvas/Collection/Sizes/Content/1/Name"));

        // Tapping a locked death row or a locked size row must not open a detail panel.
        GameRun.Run("click Canvas/Collection/Deaths/Content/0 OnClick", "click Canvas/Collection/Sizes/Content/1 OnClick");
        Assert.False(GameRun.Active("Canvas/Collection/DeathDetail"));
        Assert.False(GameRun.Active("Canvas/Collection/SizeDetail"));
        GameRun.Run("click Canvas/Collection/Sizes/Content/0 OnClick");
        Assert.Equal("Tiny Yu", GameRun.Text("Canvas/Collection/SizeDetail/Title"));
        GameRun.Run("click Canvas/Collection/Deaths/Content/21 OnClick");
        Assert.Equal("Over-touch", GameRun.Text("Canvas/Collection/DeathDetail/Title"));

        // Sharing prints the Android intent extras, with text that carries the death name and a
        // stream under the Snapshots folder, and then closes the detail panel.
        string printed = GameRun.Run("click Canvas/Collection/DeathDetail ShareToTwitter");
        Assert.Contains("android.intent.extra.TEXT=Enjoy with YuSurvival game ? Over-touch", printed);
        Assert.Contains("android.intent.extra.STREAM=file://" + Path.Combine(GameRun.Folder, "Snapshots"), printed);
        Assert.False(GameRun.Active("Canvas/Collection/DeathDetail"));
    }
}
