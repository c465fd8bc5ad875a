using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings dialog: pauses enemy spawn and footer tweens while open and restores both on close.
/// </summary>
public class DLGameSetting : MonoBehaviour
{
    public SystemManager _systemManager;
    public Text _text_button_sound;

    public string rate_Andriod_url = string.Empty;
    public string rate_IOS_url = string.Empty;


    private void OnEnable()
    {
        // Quit timer is saved on open and loaded back on close.
        GameSystem.Instance.timerQuitGame.SaveTime();
        ShowCurrentSound();
        GameSystem.Instance.IsPauseEnemySpawn = true;
        _systemManager._footerEventButton.PauseAllLeanTween();
    }
    private void OnDisable()
    {
        GameSystem.Instance.IsPauseEnemySpawn = false;
        _systemManager._footerEventButton.ResumeAllLeanTween();
        GameSystem.Instance.timerQuitGame.LoadTime(false);
    }
    public void Sound(RectTransform button)
    {
        // The change runs in the button's animation callback, after the bobble.
        button.AnimationBobblePlay(() =>
        {
            // Sound on restarts the main music; sound off pauses music and voice.
            GameSystem.Instance.IsSound = !GameSystem.Instance.IsSound;
            ShowCurrentSound();
            if (GameSystem.Instance.IsSound)
            {
                audio_manager.Instance.Sound_Main_BGM();
            }
            else
            {
                audio_manager.Instance.PauseBGM();
                audio_manager.Instance.PauseVoice();
            }
        });
    }

    private void ShowCurrentSound()
    {
        _text_button_sound.text = GameSystem.Instance.IsSound ? "ON" : "OFF";
    }
    public void Rate(RectTransform button)
    {
        button.AnimationBobblePlay(() =>
        {
            // Opens the iOS rating link in an iOS build, else the Android one.
#if UNITY_IOS
            string url = rate_IOS_url;
#else
            string url = rate_Andriod_url;
#endif
            Application.OpenURL(url);
        });
    }
    public void Close(RectTransform button)
    {
        button.AnimationBobblePlay(() =>
        {
            this.gameObject.SetActive(false);
        });

    }

}
