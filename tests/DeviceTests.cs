/*
 * Covers the game's device-facing behaviour: sound, the story board, the tutorial, settings,
 * sharing, the quit dialog, ads, the bonus character, the debug timer panel and dialog animation.
 * Each test boots fresh through GameRun. Effects are checked through AudioSource clips, lines
 * printed by the platform calls (ads, intents, dialogs, OpenURL), Application.hasQuit, PlayerPrefs
 * and RectTransform positions and scales.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DeviceTests
{
    /// <summary>
    /// The first AudioSource on audio_manager is read as the effect player and the last as the
    /// music player.
    /// </summary>
    static AudioSource Voice => audio_manager.Instance.GetComponents<AudioSource>().First();
    static AudioSource Music => audio_manager.Instance.GetComponents<AudioSource>().Last();

    /// <summary>
    /// After 2.5 seconds the music plays main_bgm at 0.3. For the second boot the sound key is
    /// written to 0 after Reset and before Program.Boot, so the boot starts with sound off and no
    /// music plays.
    /// </summary>
    [Fact]
    public void MusicStartsAtThreeTenthsVolumeUnlessSoundIsOff()
    {
        GameRun.Start();
        GameRun.Run("wait 2.5");
        Assert.True(Music.isPlaying);
        Assert.Equal("main_bgm", Music.clip.name);
        Assert.Equal(0.3f, Music.volume, 2);

        GameRun.Reset();
        PlayerPrefs.SetInt("sound", 0);
        GameRun.Capture(() => Program.Boot());
        GameRun.Run("wait 2.5");
        Assert.False(Music.isPlaying);
    }

    /// <summary>
    /// After 12.1 seconds the story text has scrolled to between 700 and 900. Skipe then moves
    /// straight to the Play scene.
    /// </summary>
    [Fact]
    public void StoryScrollsAndSkipeOpensPlayAtOnce()
    {
        GameRun.Start();
        GameRun.Run("wait 3.1", "wait 9");
        Assert.InRange(GameRun.Find<RectTransform>("StoryBoard/StoryText").anchoredPosition.y, 700f, 900f);
        GameRun.Run("click StoryBoard Skipe");
        Assert.Equal(Scenes.Play, Engine.ActiveScene);
    }

    /// <summary>
    /// Time is stopped while the tutorial shows. Prevers on page 1 changes nothing, so Prevers,
    /// Next, Next ends on page 3. Next on the last page closes the tutorial, restores time scale 1
    /// and clears IsInitialize_Game.
    /// </summary>
    [Fact]
    public void TutorialPagesStepAndTheLastNextResumesPlay()
    {
        GameRun.Start();
        GameRun.Run("wait 3.1", "click StoryBoard Skipe", "wait 1");
        Assert.True(GameRun.Active("Canvas/Tutorial/Page1"));
        Assert.Equal(0f, Time.timeScale);
        GameRun.Run("click Canvas/Tutorial Prevers", "click Canvas/Tutorial Next", "click Canvas/Tutorial Next");
        Assert.True(GameRun.Active("Canvas/Tutorial/Page3"));
        GameRun.Run("click Canvas/Tutorial Prevers");
        Assert.True(GameRun.Active("Canvas/Tutorial/Page2"));
        GameRun.Run("click Canvas/Tutorial Next", "click Canvas/Tutorial Next");
        Assert.False(GameRun.Active("Canvas/Tutorial"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameData.Instance.IsInitialize_Game);
    }

    /// <summary>
    /// Tapping, opening power-up, eating three foods and the level-up each leave their clip on the
    /// effect player. With IsSound off, a tap leaves lvup_se as the last clip, so nothing new is
    /// played.
    /// </summary>
    [Fact]
    public void SoundsPlayForTapEatSystemAndLevelUpOnlyWithSoundOn()
    {
        GameRun.Playing();
        GameRun.Run("click Canvas/Field/Player OnClick");
        Assert.Equal("tap_se", Voice.clip.name);
        GameRun.Run("click Canvas/Footer ClickOnPowerUp");
        Assert.Equal("system_se", Voice.clip.name);
        GameRun.Run("click Canvas/Footer CloseDialogPowerUp");
        GameRun.Run("click Canvas/Field/2 OnClicked", "click Canvas/Field/3 OnClicked", "click Canvas/Field/4 OnClicked", "wait 2");
        Assert.Equal("eat_se", Voice.clip.name);
        GameRun.Read("Canvas/Windows/LevelUp", "Read", 3);
        GameRun.Run("wait 2.5");
        Assert.Equal("lvup_se", Voice.clip.name);

        GameSystem.Instance.IsSound = false;
        GameRun.Run("click Canvas/Field/Player OnClick");
        Assert.Equal("lvup_se", Voice.clip.name);
    }

    /// <summary>
    /// Opening settings pauses enemy spawn. A Sound press changes the text only after 0.3 seconds,
    /// writes sound 0 and stops the music, and a second press brings the music back within 2
    /// seconds. Rate prints its OpenURL after 0.3 seconds. Close likewise waits 0.3 seconds, then
    /// hides settings, unpauses spawning and restores time scale 1.
    /// </summary>
    [Fact]
    public void SettingsToggleSoundRateAndCloseAfterTheBobble()
    {
        GameRun.Playing();
        GameRun.Run("click Canvas/TopButtons Setting");
        Assert.Equal("ON", GameRun.Text("Canvas/Settings/SoundText"));
        Assert.True(GameSystem.Instance.IsPauseEnemySpawn);
        GameRun.Run("click Canvas/Settings Sound Canvas/Settings/SoundButton");
        Assert.Equal("ON", GameRun.Text("Canvas/Settings/SoundText"));
        GameRun.Run("wait 0.3");
        Assert.Equal("OFF", GameRun.Text("Canvas/Settings/SoundText"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        Assert.False(Music.isPlaying);
        GameRun.Run("click Canvas/Settings Sound Canvas/Settings/SoundButton", "wait 2");
        Assert.True(Music.isPlaying);
        Assert.Contains("OpenURL: market://details?id=com.example.survive", GameRun.Run("click Canvas/Settings Rate Canvas/Settings/RateButton", "wait 0.3"));
        GameRun.Run("click Canvas/Settings Close Canvas/Settings/CloseButton", "wait 0.3");
        Assert.False(GameRun.Active("Canvas/Settings"));
        Assert.False(GameSystem.Instance.IsPauseEnemySpawn);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// Opening share writes exactly one 720x1280 PNG under Snapshots and shows it as the preview.
    /// Share prints a SEND intent whose stream is that file. Carriage returns are dropped so the
    /// multi-line text compares the same on any line ending. The panel then closes.
    /// </summary>
    [Fact]
    public void ShareWritesTheScreenshotShowsItAndSendsTheIntent()
    {
        GameRun.Playing();
        GameRun.Run("click Canvas/TopButtons Twitter");
        Assert.True(GameRun.Active("Canvas/SharePanel"));
        Assert.Equal("screenshot", GameRun.Find<UnityEngine.UI.Image>("Canvas/SharePanel/Preview").sprite.name);
        string png = Directory.GetFiles(Path.Combine(GameRun.Folder, "Snapshots")).Single();
        Assert.Matches("screen_720x1280_.*\\.png$", png);
        string printed = GameRun.Run("click Canvas/SharePanel Share");
        Assert.Contains("Share intent: action=android.intent.action.SEND type=image/jpeg", printed);
        Assert.Contains("android.intent.extra.TEXT=Look at my creature!\nFeed it and watch it grow.\nhttps://example.com/survive", printed.Replace("\r", ""));
        Assert.Contains("android.intent.extra.STREAM=file://" + png, printed);
        Assert.False(GameRun.Active("Canvas/SharePanel"));
    }

    [Fact]
    public void QuitDialogQuitsOnOkOnly()
    {
        GameRun.Playing();
        // The dialog's title and buttons appear in the printed line. Only OK sets hasQuit.
        Assert.Contains("Dialog: YuSurvive | Are you sure to Exit ? [OK] [Cancel]", GameRun.Run("click GameSystem ShowDialogQuit"));
        GameRun.Run("click DialogManager Cancel");
        Assert.False(Application.hasQuit);
        GameRun.Run("click GameSystem ShowDialogQuit", "click DialogManager OK");
        Assert.True(Application.hasQuit);
    }

    /// <summary>
    /// The banner appears once play starts. Losing and regaining focus prints an interstitial and
    /// its close callback. The custom close stops time at once and quits 0.1 seconds later.
    /// </summary>
    [Fact]
    public void AdsShowTheBannerAnInterstitialOnResumeAndCustomCloseQuits()
    {
        GameRun.Start();
        Assert.Contains("Adfurikun: banner ad 0", GameRun.Run("wait 3.1", "click StoryBoard Skipe", "wait 1"));
        string printed = GameRun.Run("focus false", "focus true");
        Assert.Contains("Adfurikun: interstitial ad 0", printed);
        Assert.Contains("AdfurikunIntersAdClose", printed);
        GameRun.Run("click AdManager AdfurikunIntersAdCustomClose 0");
        Assert.Equal(0f, Time.timeScale);
        GameRun.Run("wait 0.1");
        Assert.True(Application.hasQuit);
    }

    /// <summary>
    /// At level 1 the bonus character stays at x = 600. At level 2 it moves in within a second.
    /// Tapping it shows the bonus background, food rises above 5 within three seconds, the bonus
    /// time is saved, and the background is gone 15 seconds later.
    /// </summary>
    [Fact]
    public void BonusCharacterAppearsAboveLevelOneAndItsTapBringsBonusFood()
    {
        GameRun.Playing();
        GameRun.Run("wait 1");
        Assert.Equal(600f, GameRun.Find<RectTransform>("Canvas/AIBonus").anchoredPosition.x);
        GameRun.Data.Level = 2;
        GameRun.Run("wait 1");
        Assert.True(GameRun.Find<RectTransform>("Canvas/AIBonus").anchoredPosition.x < 600f);
        GameRun.Run("click Canvas/AIBonus OnClick", "wait 0.3");
        Assert.True(GameRun.Active("Canvas/BonusBackground"));
        GameRun.Run("wait 3");
        Assert.True(GameRun.Foods > 5);
        Assert.True(GameSystem.Instance.timeSuddenBonus.IsHasKey());
        GameRun.Run("wait 15");
        Assert.False(GameRun.Active("Canvas/BonusBackground"));
    }

    /// <summary>
    /// Just after the bonus time is saved, a fresh boot keeps the character at 600. A save time 31
    /// minutes old lets it come in again.
    /// </summary>
    [Fact]
    public void BonusCharacterComesBackOnlyAfterItsMinutes()
    {
        GameRun.Playing();
        GameRun.Data.Level = 2;
        GameSystem.Instance.timeSuddenBonus.SaveTime();
        PlayerPrefs.Save();
        GameRun.Start(GameRun.Folder);
        GameRun.Run("wait 4");
        Assert.Equal(600f, GameRun.Find<RectTransform>("Canvas/AIBonus").anchoredPosition.x);
        PlayerPrefs.SetString("foodbonus", DateTime.Now.AddMinutes(-31).Ticks.ToString());
        PlayerPrefs.Save();
        GameRun.Start(GameRun.Folder);
        GameRun.Run("wait 4");
        Assert.True(GameRun.Find<RectTransform>("Canvas/AIBonus").anchoredPosition.x < 600f);
    }

    /// <summary>
    /// The Test scene opens with the debug panel showing 3 and Full. Key A spends one adventure,
    /// and a second later the hour countdown reads 59:50 to 59:59.
    /// </summary>
    [Fact]
    public void DebugTimerPanelShowsTheCountAndKeyASpendsOne()
    {
        GameRun.Start(firstScene: "Test");
        Assert.Equal("3", GameRun.Text("DebugTimer/Count"));
        Assert.Equal("Full", GameRun.Text("DebugTimer/Timer"));
        GameRun.Run("key A", "wait 1.1");
        Assert.Equal("2", GameRun.Text("DebugTimer/Count"));
        Assert.Equal(2, GameRun.Data.AdventureCount);
        Assert.Matches("59:5[0-9]", GameRun.Text("DebugTimer/Timer"));
    }

    /// <summary>
    /// The board starts below full scale and reaches 1 within 0.4 seconds. Close keeps the modal
    /// active until its 0.4-second shrink ends.
    /// </summary>
    [Fact]
    public void DialogPopsInOnOpenAndOutOnClose()
    {
        GameRun.Playing();
        GameRun.Run("click Canvas/TopButtons VidoeAds");
        Assert.True(GameRun.Find<RectTransform>("Canvas/MovieAdsModal/Board").localScale.x < 1f);
        GameRun.Run("wait 0.4");
        Assert.Equal(1f, GameRun.Find<RectTransform>("Canvas/MovieAdsModal/Board").localScale.x, 3);
        GameRun.Run("click Canvas/MovieAdsModal Close");
        Assert.True(GameRun.Active("Canvas/MovieAdsModal"));
        GameRun.Run("wait 0.4");
        Assert.False(GameRun.Active("Canvas/MovieAdsModal"));
    }
}
