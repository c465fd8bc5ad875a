/*
 * Starts the game from a fresh folder and then from a saved one. A first run plays the story
 * before the play scene and its tutorial, while a later run goes from Loading straight to play
 * with no tutorial.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstRunShowsStoryThenPlaySceneWithFoodAndTutorial()
    {
        GameRun.Start();
        Assert.Contains("scene: StoryBoard", GameRun.Run("wait 4", "show"));
        string screen = GameRun.Run("wait 21", "show");
        Assert.Contains("scene: yuSurvive", screen);
        Assert.Contains("Canvas/Field/Food(Clone): food", screen);
        Assert.Contains("Canvas/Tutorial/Page1: Tap the food", screen);
    }

    [Fact]
    public void SecondRunGoesFromLoadingStraightToPlayScene()
    {
        GameRun.Playing();
        PlayerPrefs.Save();
        GameRun.Start(GameRun.Folder);
        Assert.Contains("scene: Loading", GameRun.Run("show"));
        string screen = GameRun.Run("wait 3.1", "show");
        Assert.Contains("scene: yuSurvive", screen);
        Assert.DoesNotContain("Canvas/Tutorial/Page1", screen);
    }
}
